/*
 * Backs a dialog that edits the L, C and H parametric values of the equation set selected in an
 * AutoToleranceSettingBySampleDispersionViewModel. The constructor loads the three values from
 * SelectedEquationSet and copies its equation name and list item. It locks H when the owner's
 * IsCMCItem reports the item as CMC. Each value setter marks IsChanged. SaveParametricValue pushes
 * the values back through UpdateParametricValue and clears the flag. CloseConfirmation shows a
 * Yes/No prompt through MyMessageWindowRequest.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class ParametricInputDialogViewModel : ViewModelBase
    {

        #region プロパティ
        /// <summary>
        /// ViewModelのコンストラクタ
        /// </summary>
        public ParametricInputDialogViewModel(AutoToleranceSettingBySampleDispersionViewModel vm)
        {
            // Must be set first, because InitializeParametricValue and the lines below all read
            // _vm.SelectedEquationSet.
            _vm = vm;

            _myMessageBoxReqest = new WelrevelInteractionRequest<MessageWindowRequest>();

            IsChanged = false;

            InitializeParametricValue();


            ColorDifferenceEquationName = _vm.SelectedEquationSet.Equation;
            ListItem = _vm.SelectedEquationSet.ListItem;

            // H defaults to editable and is locked only when _vm.IsCMCItem reports the selected
            // list item's Id as CMC.
            IsEnabledH = true;

            //CMC時にHは無効
            if (_vm.IsCMCItem(ListItem.Id))
            {
                IsEnabledH = false;
            }
        }

        /// <summary>
        /// MessageBoxを呼び出す際に使うリクエスト
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageBoxReqest; }
        }

        /// <summary>
        /// Lの値を設定します
        /// </summary>
        public double EquationValueL
        {
            get { return _equationValueL; }
            // IsChanged is set after every assignment, even one that leaves the value unchanged.
            // EquationValueC and EquationValueH work the same way.
            set { SetProperty(ref _equationValueL, value); IsChanged = true; }
        }

        /// <summary>
        /// Cの値を設定します
        /// </summary>
        public double EquationValueC
        {
            get { return _equationValueC; }
            set { SetProperty(ref _equationValueC, value); IsChanged = true; }
        }

        /// <summary>
        /// Hの値を設定します
        /// </summary>
        public double EquationValueH
        {
            get { return _equationValueH; }
            set { SetProperty(ref _equationValueH, value); IsChanged = true; }
        }

        /// <summary>
        /// 色差の式を設定・取得します
        /// </summary>
        public string ColorDifferenceEquationName { get; set; }

        /// <summary>
        /// 色差IDを設定・取得します
        /// </summary>
        public IListItem ListItem { get; set; }

        /// <summary>
        ///H欄が編集可能かを取得する
        /// </summary>
        public bool IsEnabledH { get; set; }

        /// <summary>
        /// 値更新フラグを取得または設定します
        /// </summary>
        public bool IsChanged { get; set; }
        #endregion プロパティ

        #region フィールド
        /// <summary>
        /// Owning view model. It supplies the initial values and receives the edited ones in
        /// SaveParametricValue.
        /// </summary>
        private AutoToleranceSettingBySampleDispersionViewModel _vm;

#pragma warning disable IDE0044 // 読み取り専用修飾子を追加

        //Messageboxの結果を受け取るためのリクエスト格納用
        readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageBoxReqest;
#pragma warning restore IDE0044 // 読み取り専用修飾子を追加

        /// <summary>
        /// L値入力欄の数値
        /// </summary>
        private double _equationValueL;

        /// <summary>
        /// C値入力欄の数値
        /// </summary>
        private double _equationValueC;

        /// <summary>
        /// H値入力欄の数値
        /// </summary>
        private double _equationValueH;
        #endregion フィールド

        #region パブリックメソッド

        private void InitializeParametricValue()
        {
            // パラメトリック係数を取得
            EquationValueL = _vm.SelectedEquationSet.EquationParametricL;
            EquationValueC = _vm.SelectedEquationSet.EquationParametricC;
            EquationValueH = _vm.SelectedEquationSet.EquationParametricH;

            // Cleared again because each of the three setters above sets IsChanged to true.
            IsChanged = false;
        }

        /// <summary>
        /// パラメトリック係数を取得するメソッド
        /// </summary>
        public void SaveParametricValue()
        {
            // パラメトリック係数を反映する処理
            _vm.UpdateParametricValue(EquationValueL, EquationValueC, EquationValueH);

            // Values go to _vm.UpdateParametricValue in L, C, H order. The flag is then cleared so
            // the dialog no longer reports unapplied values.
            IsChanged = false;
        }

        /// <summary>
        /// ビューの終了を確認する
        /// </summary>
        /// <returns></returns>
        public bool CloseConfirmation()
        {
            // 確認メッセージの表示
            return OpenConfirmDialog(TheGlobalization.Default.T((IDString)"パラメトリック係数が未適用です。/r/n変更内容を破棄しますか？"));
        }

        /// <summary>
        /// 確認のダイアログを開く
        /// </summary>
        /// <param name="message">表示メッセージ</param>
        /// <returns></returns>
        public bool OpenConfirmDialog(string message)
        {
            // Only a Yes seen by the callback makes this method return true. No is passed as the
            // default button.
            var confirmButtonResult = WelrevelStandardButton.None;

            //Confirmについては標準だと、「はい」「いいえ」になるのでButton指定する
            this.MyMessageWindowRequest.Raise(
                MessageWindowRequest.Confirmation(
                    message,
                    "パラメトリック係数",
                    WelrevelStandardButton.Yes | WelrevelStandardButton.No,
                    WelrevelStandardButton.No,
                    MessageWindowRequest.MessageLevel.Medium),

                request =>
                {
                    confirmButtonResult = WelrevelStandardButton.None;

                    if (WelrevelStandardButton.Yes == request.ButtonResult)
                    {
                        // OKボタン押下時の処理
                        confirmButtonResult = request.ButtonResult;
                    }
                });

            if (confirmButtonResult == WelrevelStandardButton.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion パブリックメソッド
    }

}
