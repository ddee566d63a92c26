/*
 * Gathers one tolerance builder per list item and turns them into an immutable BankTolerance.
 * Items whose scope equals the scope given at construction get an initial builder from
 * InitialToleranceItemFactory; all others get a NullToleranceBuilder. Callers set threshold values
 * on the builders returned by Add or TryGetToleranceBuilder before calling Build.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>合否判定パラメータ組のイミュータブルクラスを構築するためのビルダクラス。
    /// </summary>
    /// <remarks>
    /// 1) 6 SUBJUDG 画面のような用途では、フルセットを事前にイニシャライズした
    ///    ものをインスタンス化して、該当材料選択後、さらに該当材料の閾値テーブル
    ///    から作成したビルダのメソッドを呼んで値設定を行う。
    /// 2) 8 SUBMNT 画面のような用途では、空のビルダをインスタンス化して、グラ
    ///    フィックインターフェースで入力した値を元にビルダ構築を行う。
    /// </remarks>
    public class ToleranceSetBuilder
    {
        private Dictionary<IListItem, IToleranceBuilder> _builders;
        private ListItemScope toleranceScope;

        public IEnumerable<IListItem> Items => _builders.Keys;

        public ToleranceSetBuilder(ListItemScope scope)
        {
            _builders = new Dictionary<IListItem, IToleranceBuilder>();
            toleranceScope = scope;
        }

        /// <summary>
        /// 後で閾値の値を入力するためにビルダを作成します。
        /// </summary>
        /// <returns>該当閾値のビルダクラス</returns>
        /// <remarks>
        /// 一切の閾値のないビルダクラスのインスタンス。
        /// 戻り値のビルダクラスに対して、
        /// 各閾値の管理値設定メソッドを使用して値を入力する。
        /// </remarks>
        public IToleranceBuilder Add(IListItem item)
        {
            var builder = item.Scope == toleranceScope ? InitialToleranceItemFactory.Create(item) : new NullToleranceBuilder();
            // Dictionary.Add throws on an item that is already present, so each item can be added
            // only once; Remove it first to replace its builder.
            _builders.Add(item, builder);

            return builder;
        }

        public IToleranceBuilder Remove(IListItem item)
        {
            // The removed builder is returned so the caller can keep using it. An item that was
            // never added gives null.
            if (_builders.TryGetValue(item, out var builder))
            {
                _builders.Remove(item);
                return builder;
            }
            return null;
        }

        public bool TryGetToleranceBuilder(IListItem item, out IToleranceBuilder toleranceBuilder)
        {
            return _builders.TryGetValue(item, out toleranceBuilder);
        }

        public BankTolerance Build()
        {
            var toleranceDic = new Dictionary<IListItem, ITolerance>();
            foreach (var item in _builders.Keys)
            {
                // Every call builds each item's builder again, so values changed between calls
                // show up in the next BankTolerance.
                toleranceDic.Add(item, _builders[item].Build());
            }

            return new BankTolerance(toleranceDic);
        }

        public bool HasListItem(IListItem item)
        {
            return _builders.ContainsKey(item);
        }

        public bool IsNullTolerance(IListItem item)
        {
            // The stored builder is not consulted; the factory is asked again, so this works for
            // items never added. An out-of-scope item is reported as null without calling the
            // factory.
            return item.Scope != toleranceScope || InitialToleranceItemFactory.Create(item) is NullToleranceBuilder;
        }
    }
}
