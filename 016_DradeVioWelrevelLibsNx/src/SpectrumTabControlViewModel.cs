/*
 * Builds the per-trait reflectance tables for a spectrum editor. The tables come either from a
 * trait list and a chosen wavelength range, with empty values, or from a Sample's stored spectra.
 * Both constructors fix the range first and then build one of two layouts. Either TabItemList gets
 * one SpectrumTabItem per trait, or a twelve-trait list that passes IsGroupTraitLR is split into
 * FirstItemList and SecondItemList of six each, and the active list is picked through
 * IsFirstChecked and IsSecondChecked. Copy and paste act on the tab at SelectedIndex in the active
 * list. Restore rebuilds every item from the constructor's source, and save and cancel only
 * forward to actions the owner sets.
 */
using DradeVio.Welrevel.Libs.Core;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// View model for editing spectral reflectance: one tab per trait, or two switchable lists of
    /// six tabs for the twelve-trait layout.
    /// </summary>
    public class SpectrumTabControlViewModel : BindableBase, ISpectrumDataCopyControl
    {
        private List<GroupTrait> _groupTraitList;

        /// <summary>
        /// Stays null when built from a trait list, and Restore uses that to choose which source to
        /// rebuild from; wherever it is read, it is cast to Sample.
        /// </summary>
        private Target _target;

        /// <summary>
        /// Range in nm for empty tables, set by SetWaveLengthParameter; tables built from stored
        /// spectra take their range from each Spectrum instead.
        /// </summary>
        private int _startspectrum;

        private int _endspectrum;

        /// <summary>
        /// SpectrumTabItem builds its rows with a fixed 10 nm step, so SpectrumSize matches the row
        /// count only while this stays 10.
        /// </summary>
        private int _spectrumPitch = 10;

        /// <summary>
        /// In switchable mode this indexes FirstItemList or SecondItemList at the same position,
        /// which relies on both lists having equal length.
        /// </summary>
        private int _selectedIndex = 0;

        private bool _isSwitchable = false;

        private bool _isFirstChecked = false;

        private bool _isSecondChecked = false;

        private List<SpectrumTabItem> _tabItemList;

        private bool _canEdit = true;



        /// <summary>
        /// SetWaveLengthParameter has to run before the tabs are built, because SetTab and
        /// SetTabForSwitchableItems size each table from _startspectrum and _endspectrum.
        /// </summary>
        public SpectrumTabControlViewModel(List<GroupTrait> groupTraitList, WaveLengthEnum waveLength, bool canEdit = true)
        {
            _groupTraitList = groupTraitList;

            _canEdit = canEdit;

            CurrentWaveLength = waveLength;

            SetWaveLengthParameter();

            SaveCommand = new DelegateCommand(SaveMethod);

            CancelCommand = new DelegateCommand(CancelMethod);

            if(NeedSwitchableTabStyle(groupTraitList))
            {
                SetSwitchableValue(groupTraitList);
                SetTabForSwitchableItems();
            }
            else
            {
                SetTab();
            }
        }


        public SpectrumTabControlViewModel(Target target, bool canEdit)
        {
            _groupTraitList = ((Sample)target).Data.Traits.GroupTraits;
            _canEdit = canEdit;
            _target = target;
            // The first stored spectrum decides the range: a 360 nm start casts to enum value 0
            // and any other start to 1. SetWaveLengthParameter then derives SpectrumFrom and
            // SpectrumSize from it.
            CurrentWaveLength = (WaveLengthEnum)(((Sample)target).Data.Spectrums.First().From.Value_nm == 360 ? 0 : 1);

            SaveCommand = new DelegateCommand(SaveMethod);
            CancelCommand = new DelegateCommand(CancelMethod);

            SetWaveLengthParameter();

            // Only the twelve-trait layout takes the switchable path; other trait lists get one
            // tab per trait.
            if (NeedSwitchableTabStyle(((Sample)target).Data.Traits))
            {
                SetSwitchableValue(((Sample)target).Data.Traits);
                SetTabForSwitchableItems(((Sample)target).Data.Spectrums);
            }
            else
            {
                SetTab(((Sample)target).Data.Spectrums);
            }
        }

        public ICommand SaveCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Assigned by the owner; SaveCommand and CancelCommand do nothing but call these two
        /// actions.
        /// </summary>
        public Action SaveAction { get; set; }

        public Action CancelAction { get; set; }

        public List<SpectrumTabItem> TabItemList
        {
            get => _tabItemList;
            set => SetProperty(ref _tabItemList, value);
        }

        public List<SpectrumTabItem> FirstItemList { get; set; }

        public List<SpectrumTabItem> SecondItemList { get; set; }

        public WaveLengthEnum CurrentWaveLength { get;}



        /// <summary>
        /// First wavelength in nm and the number of 10 nm values in the chosen range; both are set
        /// only by SetWaveLengthParameter.
        /// </summary>
        public int SpectrumFrom { get; private set; }

        public int SpectrumSize { get; private set; }

        public int SpectrumPitch => _spectrumPitch;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetProperty(ref _selectedIndex, value);
        }

        public string SwitchableItemTitle { get; private set; }

        public string FirstTabName { get; private set; }

        public string SecondTabName { get; private set; }

        public bool IsFirstChecked
        {
            get => _isFirstChecked;
            set => SetProperty(ref _isFirstChecked, value);
        }

        public bool IsSecondChecked
        {
            get => _isSecondChecked;
            set => SetProperty(ref _isSecondChecked, value);
        }

        /// <summary>
        /// Recreates every tab item, so values typed since construction are lost. In switchable
        /// mode IsFirstChecked is set true again, while SelectedIndex keeps its value.
        /// </summary>
        public void Restore()
        {
            if(_target == null)
            {
                if (NeedSwitchableTabStyle(_groupTraitList))
                {
                    SetSwitchableValue(_groupTraitList);
                    SetTabForSwitchableItems();
                }
                else
                {
                    SetTab();
                }
            }
            else
            {
                if (NeedSwitchableTabStyle(((Sample)_target).Data.Traits))
                {
                    SetSwitchableValue(((Sample)_target).Data.Traits);
                    SetTabForSwitchableItems(((Sample)_target).Data.Spectrums);
                }
                else
                {
                    SetTab(((Sample)_target).Data.Spectrums);
                }
            }

            // FirstItemList and SecondItemList are auto-properties that raise no change notice on
            // assignment, so bindings see the rebuilt lists only through these calls; TabItemList
            // notifies through SetProperty.
            RaisePropertyChanged(nameof(FirstItemList));
            RaisePropertyChanged(nameof(SecondItemList));
        }

        /// <summary>
        /// Finds the trait by Equals in the first list, then the second, or else in TabItemList.
        /// Enumerable.First throws InvalidOperationException when no tab holds it, and the returned
        /// array covers only the tab's labelled rows.
        /// </summary>
        public double[] GetSpectralData(GroupTrait trait)
        {
            SpectrumTabItem result;

            if (IsSwitchable)
            {
                if (FirstItemList.Any(item => item.GroupTrait.Equals(trait)))
                {
                    result = FirstItemList.First(item => item.GroupTrait.Equals(trait));
                }
                else
                {
                    result = SecondItemList.First(item => item.GroupTrait.Equals(trait));
                }
            }
            else
            {
                result = TabItemList.First(item => item.GroupTrait.Equals(trait));
            }

            return result.GetSpectralData();
        }

        /// <summary>
        /// Chooses which lists every lookup reads: FirstItemList or SecondItemList when true,
        /// TabItemList otherwise. Only SetSwitchableValue sets it true.
        /// </summary>
        public bool IsSwitchable
        {
            get => _isSwitchable;
            set => SetProperty(ref _isSwitchable, value);
        }

        /// <summary>
        /// Returns the active tab's labelled rows keyed by wavelength in nm. In switchable mode
        /// with neither list checked, the result stays empty.
        /// </summary>
        public Dictionary<int, double> GetSpectrumData()
        {
            Dictionary<int, double> ret = new Dictionary<int, double>();

            if (IsSwitchable)
            {
                if(IsFirstChecked)
                    ret = GetInputData(FirstItemList[SelectedIndex].InputItems);
                else if(IsSecondChecked)
                    ret = GetInputData(SecondItemList[SelectedIndex].InputItems);
            }
            else
            {
                ret = GetInputData(TabItemList[SelectedIndex].InputItems);
            }

            return ret;
        }

        /// <summary>
        /// Picks the active tab's rows the same way GetSpectrumData does; SetInputData then finds
        /// the row for startLength nm and writes the values from there.
        /// </summary>
        public void PasteSpectrumData(string[] data, int startLength)
        {
            List<SpectrumInputItem> items = null;

            if (IsSwitchable)
            {
                if (IsFirstChecked)
                {
                    items = FirstItemList[SelectedIndex].InputItems;
                }
                else if (IsSecondChecked)
                {
                    items = SecondItemList[SelectedIndex].InputItems;
                }
            }
            else
            {
                items = TabItemList[SelectedIndex].InputItems;
            }

            SetInputData(items, data, startLength);
        }


        private void SetTab()
        {
            TabItemList = new List<SpectrumTabItem>();
            foreach (var item in _groupTraitList)
            {
                TabItemList.Add(new SpectrumTabItem(item, _startspectrum, _endspectrum));
            }
        }

        /// <summary>
        /// Pairs each stored spectrum with the trait at the same index, so the trait list must hold
        /// at least as many entries as the collection.
        /// </summary>
        private void SetTab(SpectrumCollection collection)
        {
            TabItemList = new List<SpectrumTabItem>();

            for (int i=0; i< collection.Count(); i++)
            {
                TabItemList.Add(new SpectrumTabItem(_groupTraitList[i], collection[i], _canEdit));
            }
        }

        /// <summary>
        /// Traits 0–5 go to the first list and traits 6–11 to the second, so position i in each
        /// list belongs together and SelectedIndex picks the same position in both. If the check
        /// fails, both lists stay empty.
        /// </summary>
        private void SetTabForSwitchableItems()
        {
            FirstItemList = new List<SpectrumTabItem>();
            SecondItemList = new List<SpectrumTabItem>();

            if (IsGroupTraitLR(_groupTraitList))
            {
                for (int index = 0; index < 6; index++)
                {
                    FirstItemList.Add(new SpectrumTabItem(_groupTraitList[index], _startspectrum, _endspectrum));
                    SecondItemList.Add(new SpectrumTabItem(_groupTraitList[index + 6], _startspectrum, _endspectrum));
                }
            }
        }

        /// <summary>
        /// Same split as the overload above, with each trait paired to the stored spectrum at the
        /// same index.
        /// </summary>
        private void SetTabForSwitchableItems(SpectrumCollection collection)
        {
            FirstItemList = new List<SpectrumTabItem>();
            SecondItemList = new List<SpectrumTabItem>();

            if (IsGroupTraitLR(_groupTraitList))
            {
                for (int index = 0; index < 6; index++)
                {
                    FirstItemList.Add(new SpectrumTabItem(_groupTraitList[index], collection[index], _canEdit));
                    SecondItemList.Add(new SpectrumTabItem(_groupTraitList[index + 6], collection[index + 6], _canEdit));
                }
            }
        }

        /// <summary>
        /// The title and tab names are set only for the twelve-trait layout. Checking the first
        /// list gives GetSpectrumData and PasteSpectrumData an active list to read.
        /// </summary>
        private void SetSwitchableValue(IEnumerable<GroupTrait> grouptraitList)
        {
            IsSwitchable = true;

            if(IsGroupTraitLR(grouptraitList))
            {
                SwitchableItemTitle = "反射率";
                FirstTabName = "L値";
                SecondTabName = "R値";
            }

            IsFirstChecked = true;
        }

        /// <summary>
        /// SaveAction must be assigned before the command runs, since invoking an unassigned
        /// delegate throws NullReferenceException; CancelAction has the same requirement.
        /// </summary>
        private void SaveMethod()
        {
            SaveAction.Invoke();
        }

        private void CancelMethod()
        {
            CancelAction.Invoke();
        }

        /// <summary>
        /// 360–740 nm gives (380 / 10) + 1 = 39 values; any other enum value gives 400–700 nm and
        /// (300 / 10) + 1 = 31 values.
        /// </summary>
        private void SetWaveLengthParameter()
        {
            if (CurrentWaveLength == WaveLengthEnum.From360_To740)
            {
                _startspectrum = 360;
                SpectrumFrom = _startspectrum;
                _endspectrum = 740;
                SpectrumSize = ((_endspectrum - _startspectrum) / _spectrumPitch) + 1;
                return;
            }
            else
            {
                _startspectrum = 400;
                _endspectrum = 700;
                SpectrumFrom = _startspectrum;
                SpectrumSize = ((_endspectrum - _startspectrum) / _spectrumPitch) + 1;
                return;
            }
        }

        /// <summary>
        /// True only for exactly twelve traits of which at least one has Property.ID 9013.
        /// </summary>
        private bool IsGroupTraitLR(IEnumerable<GroupTrait> traits)
        {
            if (traits.Count() != 12)
            {
                return false;
            }

            if (!traits.Any(i => (int)i.Property.ID == 9013))
            {
                return false;
            }

            return true;
        }

        private bool NeedSwitchableTabStyle(IEnumerable<GroupTrait> traits)
        {
            if (IsGroupTraitLR(traits))
                return true;

            return false;
        }

        /// <summary>
        /// Padding rows have an empty SpectrumDisp and are skipped. The others turn a label such as
        /// "450nm" into the key 450, and their labels step by 10 nm, so Add meets no duplicate key.
        /// </summary>
        private Dictionary<int,double> GetInputData(List<SpectrumInputItem> items)
        {
            Dictionary<int, double> dic = new Dictionary<int, double>();

            foreach (var item in items)
            {
                if (string.IsNullOrEmpty(item.SpectrumDisp) == false)
                {
                    dic.Add(int.Parse(item.SpectrumDisp.Replace("nm","")), item.ItemValue);
                }
            }

            return dic;
        }

        /// <summary>
        /// データの貼り付け処理
        /// 貼り付けたデータの波長が入力可能範囲を超える場合、
        /// wlについてはフローを継続して処理し、
        /// 値についてはフローを中断する
        /// </summary>
        /// <param name="items"></param>
        /// <param name="data"></param>
        /// <param name="startLength"></param>
        private void SetInputData(List<SpectrumInputItem> items, string[] data, int startLength)
        {
            // index walks data and advances only on rows written after the start row has been
            // found.
            int index = 0;
            bool isStart = false; // 入力開始まで（データの貼り付け開始を検知）は処理を行わないためのフラグ

            int stopCount = 0; // 入力可能値を超えていることを検知できる回数

            foreach (var item in items)
            {
                // Stops as soon as data runs out. For example, with startLength 400 and two
                // values, the 400 nm and 410 nm rows are set and the loop returns at the next row.
                if(index > data.Length -1)
                {
                    return;
                }

                if (string.IsNullOrEmpty(item.SpectrumDisp) == false)
                {
                    // The start row is the one whose label number equals startLength; if no row
                    // matches, nothing is written. From then on, every following row takes the
                    // next value in order.
                    if (int.Parse(item.SpectrumDisp.Replace("nm", "")) == startLength)
                    {
                        isStart = true;
                    }
                }

                if (isStart)
                {
                    // 値を設定
                    double sValue = ToDouble(data[index]);

                    // 値が入力範囲内の場合値を代入し次へ
                    if (item.MaxValue < sValue || item.MinValue > sValue)
                    {
                        // The first out-of-range value is counted and still written; a second one
                        // ends the paste before it is stored, keeping the values already written.
                        if (stopCount > 0)
                        {
                            return;
                        }

                        stopCount += 1;
                    }

                    item.ItemValue = sValue;

                    index += 1;
                }
            }
        }

        /// <summary>
        /// Truncates rather than rounds past two decimals: "12.3456" has its dot at index 2, so
        /// Substring(0, 5) yields "12.34". A string that starts with the dot (dotIndex 0) is parsed
        /// uncut, using the culture from ManualCultureInfo.
        /// </summary>
        private double ToDouble(string value)
        {
            int dotIndex = value.IndexOf('.');

            string sValue = value;
            // valueの小数点以下の桁が２桁を超える場合調整する
            if (dotIndex > 0 && value.Substring(dotIndex + 1).Length > 2)
            {
                sValue = value.Substring(0, dotIndex + 3);
            }

            // 小数点以下２桁を超える場合はエラーになるので、ブラケット内の値に変更してdoubleに変換している
            return double.Parse(sValue, ManualCultureInfo.GetCultureInfo());
        }
    }
}
