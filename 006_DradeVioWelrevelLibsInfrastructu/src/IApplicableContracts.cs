using System.Collections.Generic;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// 設定画面の適用可能処理のインタフェース
    /// </summary>
    public interface IApplicable
    {
        /// <summary>
        /// プロパティリスト
        /// </summary>
        IList<IApplicableProperty> Properties { get; }

        /// <summary>
        /// 子アイテムリスト
        /// </summary>
        IList<IApplicable> Children { get; }

        /// <summary>
        /// 適用可能かどうか
        /// </summary>
        bool CanApply { get; set; }

        /// <summary>
        /// Bindingを止める
        /// </summary>
        void Suspend();

        /// <summary>
        /// Bindingを再開する
        /// </summary>
        void Resume();
    }

    /// <summary>
    /// 適用可能な設定値のインタフェース
    /// </summary>
    public interface IApplicableProperty : INotifyPropertyChanged
    {
        /// <summary>
        /// 設定値が書き換わっているか
        /// </summary>
        bool Modified { get; }

        /// <summary>
        /// 設定値を更新する
        /// </summary>
        void Apply();
    }

    /// <summary>
    /// 設定画面のバリデーション情報のインタフェース
    /// </summary>
    public interface IValidationInfo
    {
    }
}
