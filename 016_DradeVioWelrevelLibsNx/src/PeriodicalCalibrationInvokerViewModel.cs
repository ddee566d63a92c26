/*
 * Builds the periodic calibration interval view model for a sensor whose capability reports
 * PeriodicalCalibrationSetting as false. In that case the constructor sets RegacyInstVisibility,
 * binds SaveReInvokeSpanCommand to a method that only calls CloseAction, and fills
 * ReInvokeSpanList from the fixed RegacyInstSpan values. For any other sensor none of this is set
 * up. The command, list and selection then remain null and RegacyInstVisibility stays false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// CMS-V用の定期校正実行間隔設定
    /// </summary>
    public class PeriodicalCalibrationInvokerViewModel : BindableBase
    {
        #region フィールド

        /// <summary>
        /// CM5で認められている定期校正間隔
        /// </summary>
        static private readonly List<int> RegacyInstSpan = new List<int>{1, 7, 30, 180, 365 };

        /// <summary>
        /// 旧型装置かどうか
        /// </summary>
        private bool _regacyInstVisibility;

        #endregion フィールド
        /// <summary>
        /// INP-539用の定期機能設定
        /// </summary>
        /// <param name="sensor"></param>
        public PeriodicalCalibrationInvokerViewModel(ISensor sensor)
        {
            //センサー機能のうち定期間隔が設定パラメータかどうかが機種差異になる
            if (sensor.Capability.PeriodicalCalibrationSetting == false)
            {
                // CM-5用　インターバル設定なし
                this.RegacyInstVisibility = true;

                // The save command does nothing but run CloseAction, so CloseAction must be
                // assigned before the command executes. Invoking it while null throws
                // NullReferenceException.
                Action saveReInvokeSpanMethod = SaveInvokeSpanMethod;

                ICommand saveReInvokeSpanCommand = new DelegateCommand(saveReInvokeSpanMethod);

                SaveReInvokeSpanCommand = saveReInvokeSpanCommand;

                LoadComboBox();
            }
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        public ICommand SaveReInvokeSpanCommand { get; set; }

        /// <summary>
        /// 設定画面を閉じる
        /// </summary>
        public Action CloseAction { get; set; }

        #region プロパティ
        /// <summary>
        /// 旧型装置ならTrue
        /// </summary>
        public bool RegacyInstVisibility
        {
            get { return _regacyInstVisibility; }
            set { SetProperty(ref _regacyInstVisibility, value); }
        }

        #region 画面要素
        /// <summary>
        /// 選択中の定期校正実行インターバル
        /// </summary>
        private WelrevelComboBoxItem<int> _selectedSpan;

        /// <summary>
        /// 定期校正実行インターバルの選択肢
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<int>> _reInvokeSpanList;

        #endregion 画面要素

        /// <summary>
        /// 選択中の定期校正実行インターバル
        /// </summary>
        public WelrevelComboBoxItem<int> SelectedSpan
        {
            get { return _selectedSpan; }
            set { SetProperty(ref _selectedSpan, value); }
        }

        /// <summary>
        /// 定期校正実行インターバルの選択肢
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<int>> ReInvokeSpanList
        {
            get { return _reInvokeSpanList; }

            set { _reInvokeSpanList = value; }
        }

        /// <summary>
        /// 定期校正実行インターバルの保存
        /// </summary>
        private void SaveInvokeSpanMethod()
        {
            //何もせずに画面を閉じる
            this.CloseAction();
        }

        /// <summary>
        /// CM5用コンボボックス設定
        /// </summary>
        private void LoadComboBox()
        {
            this.ReInvokeSpanList = new ObservableCollection<WelrevelComboBoxItem<int>>();

            foreach (int item in RegacyInstSpan)
            {
                // Each entry's value is the span and its label is its decimal text; for example,
                // 30 becomes "30".
                this.ReInvokeSpanList.Add(new WelrevelComboBoxItem<int>((item), item.ToString()));
            }

            // RegacyInstSpan always has five entries, so First() succeeds and selects the entry
            // for 1.
            this.SelectedSpan = this.ReInvokeSpanList.First();
        }

        #endregion プロパティ
    }
}
