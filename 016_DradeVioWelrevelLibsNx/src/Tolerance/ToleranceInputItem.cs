/*
 * Holds one tolerance input cell: an enabled flag and a numeric value, each wrapped in an
 * ApplicableProperty, plus fixed additional info and edit permission. It listens to both wrapped
 * properties and republishes only notifications named "Enabled" or "IsEnabled". The editor view
 * models subscribe to those to recompute their box states.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class ToleranceInputItem : BindableBase, IToleranceInputItem
    {
        /// <summary>
        /// Both wrappers are created in the public constructor; the parameterless constructor
        /// leaves them null.
        /// </summary>
        private ApplicableProperty<bool> _enabled;
        private ApplicableProperty<double> _value;
        private readonly ToleranceAdditionalInfoProperties _attachedProperties;
        private readonly bool _canEdit;

        private ToleranceInputItem()
        {
        }

        public ToleranceInputItem(bool enabled, double value,
            ToleranceAdditionalInfoProperties inputAttachedProperties, bool canEdit)
        {
            // The initial enabled flag and value are wrapped so each can be bound and observed
            // separately.
            Enabled = new ApplicableProperty<bool>(enabled);
            Value = new ApplicableProperty<double>(value);
            _attachedProperties = inputAttachedProperties;
            _canEdit = canEdit;
            // Both wrappers share one handler, which filters by property name.
            Enabled.PropertyChanged += MyPropertyChanged;
            Value.PropertyChanged += MyPropertyChanged;
        }

        /// <summary>
        /// 有効状態
        /// </summary>
        public ApplicableProperty<bool> Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// データ
        /// </summary>
        public ApplicableProperty<double> Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// ITextBoxItemに属性情報を問い合わせるために使われます。
        /// </summary>
        public ToleranceAdditionalInfoProperties AdditionalInfoProperties
        {
            get
            {
                return _attachedProperties;
            }
        }

        /// <summary>
        /// 値を編集していいかどうか
        /// 登録アイテムがS-1Time専用アイテムだったりすると、
        /// 編集不可になるので、遷移時にこのアイテムに格納されます。
        /// エラーハンドラから変更される事はありません。
        /// </summary>
        public bool CanEdit
        {
            // Fixed at construction; nothing in this type changes it.
            get { return _canEdit; }
        }

        /// <summary>
        /// A notification named after the value itself is not forwarded, so editors see only
        /// enable-related changes.
        /// </summary>
        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsEnabled") || e.PropertyName.Equals("Enabled"))
            {
                RaisePropertyChanged(e.PropertyName);
            }
        }
    }
}
