/*
 * Exposes a FeatureToggle's named on/off flags as a node of bool properties that can be changed
 * and applied. Each load replaces the wrapped FeatureToggle and rebuilds Properties and Items,
 * registering one ApplicableProperty<bool> per flag whose Apply writes its value back under its
 * key. Set registers a property only for keys the store did not yet hold. Suspend and Resume do
 * nothing, and Children starts empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 正式な機能として確定していない機能のための、機能OnOf設定
    /// </summary>
    public class ApplicableFeatureToggle : IApplicable
    {
        private FeatureToggle _impl;

        /// <summary>
        /// コンストラクタにロジックを書くと、Frameで問題が起きるため
        /// プロパティ注入を用いるか、Loadを明示的に呼び出してほしい。
        /// </summary>
        protected ApplicableFeatureToggle()
        {
            // Starts from a new FeatureToggle so the lists and dictionary exist before any file is
            // loaded.
            Load(new FeatureToggle());
        }

        /// <summary>
        /// アイテムのリスト
        /// </summary>
        public IList<IApplicableProperty> Properties => _properties;

        /// <summary>
        /// 子供のアプリケーションの設定
        /// </summary>
        public IList<IApplicable> Children => _children;

        /// <summary>
        /// キーとプロパティのインスタンスの辞書
        /// </summary>
        public IReadOnlyDictionary<string, IApplicableProperty> Items => _items;

        private IList<IApplicableProperty> _properties;
        private IList<IApplicable> _children;
        private Dictionary<string, IApplicableProperty> _items;

        private bool _canApply;
        [WelrevelIgnoreProperty]
        public bool CanApply
        {
            get { return _canApply; }
            set { _canApply = value; }
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// 機能フラグOn/Offファイルの読み込み
        /// </summary>
        public void Load(string path)
        {
            var impl = FeatureToggle.FromFile(path);
            Load(impl);
            // Path is set only after loading succeeds, so a failing FromFile leaves both the
            // previous Path and the previous wrapped object in place.
            Path = path;
        }

        private void Load(FeatureToggle impl)
        {
            _impl = impl;
            // Fresh collections on every load: lists obtained earlier from Properties, Children or
            // Items keep the old entries and are no longer updated.
            _properties = new List<IApplicableProperty>();
            _children = new List<IApplicable>();
            _items = new Dictionary<string, IApplicableProperty>();
            foreach (var kv in _impl.Items)
            {
                // 登録
                AddAsProperty(kv.Key, kv.Value);
            }
        }

        public void Load()
        {
            Load(Path);
        }

        /// <summary>
        /// 書き出し。
        /// 開発中に更新し続けていると設定ファイルの更新日付が書き変わってしまい、
        /// エラーが頻発し、原因を判別できずにエラーとなる可能性があるため、
        /// Releaseビルドでは実行しない。
        /// デバッグビルドでのみ実行。
        /// </summary>
        [Conditional("DEBUG")]
        public void Save()
        {
            // Because of Conditional("DEBUG"), calls to Save are dropped from builds without DEBUG
            // defined; SaveAs is not affected.
            SaveAs(Path);
        }

        public void SaveAs(string path)
        {
            _impl.WriteToFile(path);
        }

        /// <summary>
        /// キーに応える値をもつかどうか
        /// </summary>
        public bool Contains(string key)
        {
            return _impl.Contains(key);
        }

        /// <summary>
        /// キーに応える値をもたない場合は更新する
        /// </summary>
        public void SetIfNotExist(string key, bool value)
        {
            if (!_impl.Contains(key))
            {
                Set(key, value);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Set(string key, bool value)
        {
            var containsBefore = _impl.Contains(key);
            _impl.Set(key, value);
            // Only a key the store lacked gets a new property; for an existing key the store
            // changes but the registered property keeps its earlier Value.
            if (!containsBefore)
            {
                AddAsProperty(key, value);
            }
        }

        /// <summary>
        /// キーに応える値をPropertyとして保持する機能を追加する
        /// </summary>
        private void AddAsProperty(string key, bool value)
        {
            // The closure captures key, so applying this property writes its current bool back
            // under that key.
            var p = new ApplicableProperty<bool>(value, b => _impl.Set(key, b));
            _properties.Add(p);
            _items.Add(key, p);
        }

        /// <summary>
        /// 機能が使用可能かどうか
        /// </summary>
        public bool IsEnabled(string key)
        {
            return _impl.IsEnabled(key);
        }

        /// <summary>
        /// 再開
        /// </summary>
        public void Resume()
        {
            // 何もしない
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Suspend()
        {
            // 何もしない
        }
    }
}
