/*
 * Decorators around an IWelrevelMacro: the abstract base forwards every member and the
 * CanExecuteChanged event to the wrapped child, and each subclass overrides one step, either
 * adding a user role check to CanExecute or writing a log line before Execute. SessionInfo nests
 * them as user check outside licence check outside logging, so CanExecute runs the outer checks
 * first and Execute logs just before reaching the macro.
 */
using Prism.Commands;
using System;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ユーザ権限を処理するデコレータ
    /// </summary>
    internal class UserAdminMacroDecorator : MacroDecoratorBase
    {
        private readonly DradeVio.Welrevel.Libs.Core.IWelrevelUser _user;

        public UserAdminMacroDecorator(DradeVio.Welrevel.Libs.Core.IWelrevelUser user,IWelrevelMacro child) : base(child)
        {
            this._user = user;
        }

        public override bool CanExecute(object parameter)
        {
            // A null user allows execution; the role check runs before the child's CanExecute and
            // short-circuits it when false.
            return (this._user?.Role.CanExecute(this.FeatureCode) ?? true) && base.CanExecute(parameter);
        }
    }

    /// <summary>
    /// ロギングを処理するデコレータ
    /// </summary>
    internal class LoggingMacroDecorator : MacroDecoratorBase
    {

        public LoggingMacroDecorator(IWelrevelMacro child) : base(child)
        {
        }

        public override void Execute(object parameter)
        {
            // The line is written before the child runs, so it is logged even if the child's
            // Execute throws.
            DradeVio.Welrevel.Libs.Infrastructure.TheLogger.Info($@"マクロ[{this.DispString}]を実行しました。");

            base.Execute(parameter);
        }
    }

    /// <summary>
    /// マクロの抽象デコレータ
    /// </summary>
    public abstract class MacroDecoratorBase : Prism.Mvvm.BindableBase, IWelrevelMacro
    {
        /// <summary>
        /// 修飾元の子インスタンス
        /// </summary>
        private IWelrevelMacro _child;

        protected MacroDecoratorBase(IWelrevelMacro child)
        {
            this._child = child;

            // Subscribing here makes a null child throw NullReferenceException at construction.
            child.CanExecuteChanged += Child_CanExecuteChanged;
        }

        public int FeatureCode => this._child.FeatureCode;

        public string Macro => this._child.Macro;

        public string DispString => this._child.DispString;

        public bool CanMacroExecute => this._child.CanMacroExecute;

        public virtual bool CanExecute(object parameter)
        {
            return this._child.CanExecute(parameter);
        }

        public virtual void Execute(object parameter)
        {
            this._child.Execute(parameter);
        }

        #region 再散乱実装

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 変更イベントのデリケート
        /// </summary>
        private void Child_CanExecuteChanged(object sender, System.EventArgs args)
        {
            // Passes the child's original sender through, not this decorator.
            this.CanExecuteChanged?.Invoke(sender, args);
        }
        #endregion
    }
}
