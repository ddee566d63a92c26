/*
 * Backs one threshold-parameter row of a list item settings view. It holds a
 * CalcColorParameterCollection and re-raises that collection's ParamaterChanged event as its own.
 * It also picks a localized label for the parameter kind and, for collections where IsIntParameter
 * holds, supplies a fixed wavelength list for a combo box. SetAvailableParameters is the single
 * entry point that wires all of this, called from the parameterized constructor or later to swap
 * collections. The parameterless constructor leaves every reference null and every flag false.
 * Bindable properties go through SetProperty, so PropertyChanged fires only when a value actually
 * differs.
 */
using System;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingParameterViewModel : BindableBase
    {
        /// <summary>
        /// In normal use this is assigned only through SetAvailableParameters, which keeps the
        /// event subscription paired with the collection held here; assigning AvailableParameters
        /// directly skips the unsubscribe and subscribe steps.
        /// </summary>
        private CalcColorParameterCollection _availableParameters;

        /// <summary>
        /// 入力パラメータ
        /// </summary>
        public CalcColorParameterCollection AvailableParameters
        {
            get { return _availableParameters; }
            set { SetProperty(ref _availableParameters, value); }
        }

        private bool _visibility;

        /// <summary>
        /// 表示フラグ。
        /// Visibleに対してBindし、必ずこのプロパティを更新すること。
        /// </summary>
        public bool Visibility
        {
            get { return _visibility; }
            set { SetProperty(ref _visibility, value); }
        }

        private bool _enabled;

        /// <summary>
        /// 有効化フラグ。
        /// IsEnabledに対してBindし、必ずこのプロパティを更新すること。
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        private string _parameterName;

        public string ParameterName
        {
            get { return _parameterName; }
            set { SetProperty(ref _parameterName, value); }
        }

        /// <summary>
        /// 仕様の変更が必要な場合に発火するイベント。
        /// </summary>
        public event EventHandler ParamaterChanged;

        /// <summary>
        /// Stays null until a collection for which IsIntParameter holds is set; it is then built
        /// once and reused for any later collection.
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<int>> WaveLengthCombobox { get; private set; }

        private bool _hasWavelengthParameter;

        /// <summary>
        /// Set to true only after CreateComboboxItems has run, so the wavelength list already
        /// exists when this flag turns true.
        /// </summary>
        public bool HasWavelengthParameter
        {
            get { return _hasWavelengthParameter; }
            set { SetProperty(ref _hasWavelengthParameter, value); }
        }

        /// <summary>
        /// デザイナ用。
        /// </summary>
        public ListItemSettingParameterViewModel()
        {
        }

        public ListItemSettingParameterViewModel(CalcColorParameterCollection calcColorParameters) : this()
        {
            SetAvailableParameters(calcColorParameters);
        }

        /// <summary>
        /// Re-raises the held collection's ParamaterChanged for this view model's subscribers, with
        /// this view model as sender and the original event args passed through unchanged.
        /// </summary>
        private void NotifyCalcColorParametersChanged(object sender, EventArgs e)
        {
            ParamaterChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 設定時にイベントを削除・登録する。
        /// </summary>
        /// <param name="calcColorParameters"></param>
        public void SetAvailableParameters(CalcColorParameterCollection calcColorParameters)
        {
            // 元に有効なものがあるなら開放。
            if (AvailableParameters != null)
            {
                // Unsubscribing the previous collection first stops a replaced collection from
                // raising ParamaterChanged here, and setting the same collection twice still
                // leaves exactly one subscription.
                AvailableParameters.ParamaterChanged -= NotifyCalcColorParametersChanged;
            }

            AvailableParameters = calcColorParameters;
            // calcColorParameters must not be null; subscribing dereferences it, and by this point
            // AvailableParameters has already been replaced.
            calcColorParameters.ParamaterChanged += NotifyCalcColorParametersChanged;

            if (calcColorParameters.IsIntParameter())
            {
                CreateComboboxItems();

                HasWavelengthParameter = true;
            }

            SetParameterName(calcColorParameters);

        }

        /// <summary>
        /// Is555Parameter is tested before IsIntParameter, so a collection passing both checks gets
        /// the 555 wavelength threshold label, and one passing neither gets the YMax label. The
        /// checks read AvailableParameters, which SetAvailableParameters has already set to the
        /// same collection as the argument.
        /// </summary>
        private void SetParameterName(CalcColorParameterCollection calcColorParameters)
        {
            if (AvailableParameters.Is555Parameter())
            {
                ParameterName = TheGlobalization.Default.T(Properties.Resources.Meas_555WaveLengthThreshold);
            }

            else if (AvailableParameters.IsIntParameter())
            {
                ParameterName = TheGlobalization.Default.T(Properties.Resources.Meas_Threshold);
            }
            else
            {
                ParameterName = TheGlobalization.Default.T(Properties.Resources.Meas_YMax);
            }
        }

        private void CreateComboboxItems()
        {
            // The early return keeps repeated SetAvailableParameters calls from appending a second
            // copy of the wavelengths.
            if (WaveLengthCombobox != null)
            {
                return;
            }

            // Adds 29 entries in ascending order from 420 to 700 in steps of 10, each pairing the
            // integer value with that number suffixed by nm as its display text.
            WaveLengthCombobox = new ObservableCollection<WelrevelComboBoxItem<int>>();

            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(420, "420nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(430, "430nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(440, "440nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(450, "450nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(460, "460nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(470, "470nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(480, "480nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(490, "490nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(500, "500nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(510, "510nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(520, "520nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(530, "530nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(540, "540nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(550, "550nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(560, "560nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(570, "570nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(580, "580nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(590, "590nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(600, "600nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(610, "610nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(620, "620nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(630, "630nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(640, "640nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(650, "650nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(660, "660nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(670, "670nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(680, "680nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(690, "690nm"));
            WaveLengthCombobox.Add(new WelrevelComboBoxItem<int>(700, "700nm"));
        }
    }
}
