/*
 * Base for Prism view models that report per-property validation messages through IDataErrorInfo.
 * Derived classes record or remove messages with SetError, ClearError and ClearErrors, which keep
 * a name-to-message dictionary and raise a change notification for HasError whenever its contents
 * may have changed, so bound views can refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// ViewModelBaseクラス
    /// </summary>
    public class ViewModelBase : BindableBase, IDataErrorInfo
    {
        /// <summary>
        /// プロパティ単位のバリデーションエラーメッセージを保存するディクショナリーコンテナ
        /// </summary>
        private Dictionary<string, string> errors;


        /// <summary>
        /// 引数で与えたプロパティ名に対応するバリデーションエラーメッセージを取得する
        /// </summary>
        /// <param name="columnName">プロパティ名</param>
        /// <returns>引数で与えたプロパティ名に対応するバリデーションエラーメッセージ</returns>
        public string this[string columnName]
        {
            get
            {
                // A property with no entry returns null, which WPF binding validation reads as no
                // error.
                if (errors.ContainsKey(columnName))
                {
                    return errors[columnName];
                }
                return null;
            }
        }


        /// <summary>
        /// 引数で与えたプロパティに対してErrorメッセージを設定する。
        /// それまで設定されていたErrorメッセージは上書きする。
        /// </summary>
        /// <param name="propertyName">バリデーションエラーを設定するプロパティ名</param>
        /// <param name="errorMessage">設定するバリデーションエラーメッセージ</param>
        protected void SetError(string propertyName, string errorMessage)
        {
            // The indexer assignment overwrites any earlier message; even a null or empty message
            // counts as an error for HasError.
            this.errors[propertyName] = errorMessage;
            this.RaisePropertyChanged("HasError");
        }


        /// <summary>
        /// 引数で与えたプロパティに対して設定されているErrorメッセージをクリアする
        /// </summary>
        /// <param name="propertyName">バリデーションエラーを設定するプロパティ名</param>
        protected void ClearError(string propertyName)
        {
            // Nothing is raised when the property had no message, so no needless notification goes
            // out.
            if (this.errors.ContainsKey(propertyName))
            {
                this.errors.Remove(propertyName);
                this.RaisePropertyChanged("HasError");
            }
        }


        /// <summary>
        /// 設定されているErrorメッセージをクリアする
        /// </summary>
        protected void ClearErrors()
        {
            this.errors.Clear();
            this.RaisePropertyChanged("HasError");
        }


        /// <summary>
        /// バリデーションエラーが設定されているかどうか
        /// </summary>
        public bool HasError
        {
            get { return (this.errors.Count == 0) ? false : true; }
        }

        /// <summary>
        /// オブジェクト全体のエラーメッセージ
        /// </summary>
        public string Error
        {
            // Object-level errors are never reported; only per-property messages exist.
            get { return null; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ViewModelBase() : base()
        {
            // The dictionary exists before any derived constructor body runs, so derived
            // constructors may already call SetError.
            this.errors = new Dictionary<string, string>();
        }
    }
}
