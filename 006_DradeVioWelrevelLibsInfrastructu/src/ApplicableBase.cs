/*
 * Two abstract bindable base classes track pending edits through a CanApply flag, one for a page's
 * child control and one for the page itself. Registered IApplicableProperty objects call Modify
 * when they report Modified as true, which sets CanApply. The page class can also listen to child
 * objects' CanApply notifications, so an edit inside a child marks the page. Resume clears the
 * flag and derived classes supply Suspend. Only rises to true travel upward; clearing a flag never
 * clears another.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Page配下のチャイルドコントロール用の適用可能処理クラス
    /// </summary>
    public abstract class ChildPropertyBase : Prism.Mvvm.BindableBase, IApplicable
    {
        /// <summary>
        /// Starts false and is written only through CanApply, so every real change raises a
        /// notification.
        /// </summary>
        private bool _canApply;
        private readonly string _page;
        private readonly IList<IApplicableProperty> _properties;
        private readonly IList<IApplicable> _children;

        /// <summary>
        /// Bindingを止めるためプロパティをデフォルト値へ変更
        /// </summary>
        public abstract void Suspend();

        /// <summary>
        /// Page配下のチャイルドコントロールのプロパティクラスのコンストラクタ
        /// </summary>
        /// <param name="page">ページ名</param>
        protected ChildPropertyBase(string page)
        {
            // Page exposes the value returned by TheGlobalization.Default.T for the argument, not
            // the raw page name passed in.
            _page = TheGlobalization.Default.T(page);
            _properties = new List<IApplicableProperty>();
            _children = new List<IApplicable>();
            // The field already defaults to false, so SetProperty finds no change here and raises
            // no notification.
            CanApply = false;
        }

        /// <summary>
        /// ページ名(t2char)　※xamlからBindingするのでpublic・アクセサメソッドがあること
        /// </summary>
        [WelrevelIgnoreProperty]
        public string Page { get { return _page; } }

        /// <summary>
        /// プロパティリスト
        /// </summary>
        [WelrevelIgnoreProperty]
        public IList<IApplicableProperty> Properties { get { return _properties; } }

        /// <summary>
        /// 子アイテムリスト
        /// </summary>
        [WelrevelIgnoreProperty]
        public IList<IApplicable> Children { get { return _children; } }

        /// <summary>
        /// 適用可能かどうか
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool CanApply
        {
            get { return _canApply; }
            // SetProperty raises PropertyChanged named "CanApply" only when the value actually
            // changes, and ApplicableBase.AddChildrenProperty listens for that name.
            set { SetProperty(ref _canApply, value); }
        }

        /// <summary>
        /// View初期表示時の初期化
        /// </summary>
        public virtual void Resume()
        {
            // Only the flag is reset; the registered properties' Modified values are left as they
            // are.
            CanApply = false;
        }

        /// <summary>
        /// プロパティ値が変更された時にCanApplyをtrueにする
        /// </summary>
        public virtual void Modify()
        {
            CanApply = true;
        }

        /// <summary>
        /// Modifiedフラグを見る専用。
        /// </summary>
        /// <param name="prop">プロパティ</param>
        public void AddProperty(IApplicableProperty prop)
        {
            Properties.Add(prop);
            // The handler captures prop and is never removed. Adding the same property twice lists
            // it twice and subscribes twice, but the second Modify sets true again and raises
            // nothing.
            prop.PropertyChanged += (sender, args) =>
            {
                // A property returning to Modified false does not clear CanApply; it stays true
                // until Resume.
                if (args.PropertyName == "Modified" && prop.Modified)
                {
                    Modify();
                }
            };
        }
    }

    /// <summary>
    /// ページ用の適用可能処理クラス
    /// </summary>
    public abstract class ApplicableBase : Prism.Mvvm.BindableBase, IApplicable
    {

        private bool _canApply;
        private readonly IList<IApplicableProperty> _properties;
        private readonly IList<IApplicable> _children;
        private readonly IList<IValidationInfo> _validationInfoList;

        /// <summary>
        /// Bindingを止めるためプロパティをデフォルト値へ変更
        /// </summary>
        public abstract void Suspend();

        /// <summary>
        /// ページ用の適用可能処理クラスのコンストラクタ
        /// </summary>
        protected ApplicableBase()
        {
            _properties = new List<IApplicableProperty>();
            _children = new List<IApplicable>();
            _validationInfoList = new List<IValidationInfo>();
            // As in ChildPropertyBase, this sets false over a false field and raises no
            // notification.
            CanApply = false;
        }

        /// <summary>
        /// プロパティリスト
        /// </summary>
        [WelrevelIgnoreProperty]
        public IList<IApplicableProperty> Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// 子アイテムリスト
        /// </summary>
        [WelrevelIgnoreProperty]
        public IList<IApplicable> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// バリデーション情報リスト
        /// </summary>
        [WelrevelIgnoreProperty]
        public IList<IValidationInfo> ValidationInfoList
        {
            get { return _validationInfoList; }
        }

        /// <summary>
        /// 適用可能かどうか
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool CanApply
        {
            get { return _canApply; }
            set { SetProperty(ref _canApply, value); }
        }

        /// <summary>
        /// Reconnect時の初期化
        /// </summary>
        public virtual void Resume()
        {
            // Called again on reconnect, it clears the flag even when edits were pending.
            CanApply = false;
        }

        /// <summary>
        /// プロパティ値が変更された時にCanApplyをtrueにする
        /// </summary>
        public virtual void Modify()
        {
            CanApply = true;
        }

        /// <summary>
        /// Modifiedフラグを見る専用。
        /// </summary>
        /// <param name="prop">プロパティ</param>
        public void AddProperty(IApplicableProperty prop)
        {
            Properties.Add(prop);
            prop.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "Modified" && prop.Modified)
                {
                    Modify();
                }
            };
        }

        /// <summary>
        /// ChildProperty用プロパティ変更通知
        /// </summary>
        /// <param name="applicables">ChildPropertyBaseのリスト</param>
        public void AddChildrenProperty(IList<IApplicable> applicables)
        {
            // The list is only subscribed, not stored in Children. Every element must be a
            // ChildPropertyBase, since the as cast gives null for any other IApplicable and the
            // next line dereferences it.
            foreach (var prop in applicables.Select(e => e as ChildPropertyBase))
            {
                prop.PropertyChanged += (sender, args) =>
                {
                    // Example: a child's property reports Modified true, the child's Modify sets
                    // its CanApply to true, and this handler then calls Modify to set the page's
                    // CanApply to true.
                    if (args.PropertyName == "CanApply" && prop.CanApply)
                    {
                        Modify();
                    }
                };
            }
        }
    }
}
