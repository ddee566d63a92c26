/*
 * Keeps one group's skin measurements and everything derived from them: sublists of real
 * measurements and manual averages, their evaluations, and group average and standard-deviation
 * data. Adding goes through AddMeasuredSkinData and deleting through DeleteISkinData. Both update
 * the main list, recompute statistics, update the sublists and evaluation list, and then
 * SkinDataCollectionChanged is raised. The constructor, which FromDTO also uses, builds the
 * sublists and evaluations from a starting list and computes statistics once. Statistics use only
 * checked items and need at least two of them; otherwise placeholder NullSkinData is used.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.Helper;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Derives from Prism's BindableBase, so setters that call SetProperty raise PropertyChanged
    /// when the value changes; AverageData and StandardDeviationData are set without any
    /// notification.
    /// </summary>
    public class SkinDataCollection : BindableBase
    {
        public event EventHandler<SkinDataCollectionEventArgs> SkinDataCollectionChanged;

        #region Fields

        /// <summary>
        /// Shared by all instances. AddMeasuredSkinData refuses an add once the main list holds
        /// this many items, though the constructor accepts a starting list of any length.
        /// </summary>
        private static int _maxDataCount = 100;
        private List<ISkinData> _skinDataList;
        private RealSkinData _selectedData;
        private List<RealSkinData> _realSkinDataList;
        private List<ManualAverageData> _customAverageDataList;
        
        /// <summary>
        /// Evaluations of the real and manual-average items, except that the constructor moves the
        /// last real item's evaluation into _selectedEvaluation.
        /// </summary>
        private List<Evaluation> _evaluation;
        private List<Evaluation> _selectedEvaluation;
        private Evaluation _averageEvaluation;

        

        #endregion

        public SkinDataCollection()
            : this(new List<ISkinData>())
        {
        }

        #region  CTOR

        /// <summary>
        /// Order matters: UpdateEvaluations fills the freshly created sublists, and
        /// UpdateStatisticData runs while AverageData is still null, so its checked-state defaults
        /// apply.
        /// </summary>
        public SkinDataCollection(IEnumerable<ISkinData> skinDataList)
        {
            this._skinDataList = skinDataList.ToList();
            this._customAverageDataList = new List<ManualAverageData>();
            this._realSkinDataList = new List<RealSkinData>();
            this._evaluation = new List<Evaluation>();
            this._selectedEvaluation = new List<Evaluation>();
            UpdateEvaluations();
            UpdateStatisticData();
        }



        #endregion

        #region Public Properties

        public List<ISkinData> SkinDataList
        {
            get
            {
                return this._skinDataList;
            }
            private set
            {
                SetProperty(ref this._skinDataList, value);
            }
        }

        public RealSkinData SelectedData
        {
            get
            {
                return this._selectedData;
            }
            set
            {
                SetProperty(ref this._selectedData, value);
            }
        }

        public List<RealSkinData> RealSkinDataList
        {
            get
            {
                return this._realSkinDataList;
            }
            set
            {
                SetProperty(ref this._realSkinDataList, value);
            }
        }

        public List<ManualAverageData> CustomAverageDataList
        {
            get
            {
                return this._customAverageDataList;
            }
            set
            {
                SetProperty(ref this._customAverageDataList, value);
            }
        }

        

        public ISkinData AverageData
        {
            get; private set;
        }

        public ISkinData StandardDeviationData
        {
            get; private set;
        }

        public List<Evaluation> Evaluations
        {
            get
            {
                return this._evaluation;
            }
            set
            {
                SetProperty(ref this._evaluation, value);
            }
        }

        public List<Evaluation> SelectedEvaluations
        {
            get
            {
                return this._selectedEvaluation;
            }
            set
            {
                SetProperty(ref this._selectedEvaluation, value);
            }
        }

        public Evaluation AverageEvaluation
        {
            get
            {
                return this._averageEvaluation;
            }
            set
            {
                SetProperty(ref this._averageEvaluation, value);
            }
        }

        /// <summary>
        /// Counts every item in the main list, checked or not; this is the count the 100-item limit
        /// is compared against.
        /// </summary>
        public int DataCount
        {
            get
            {
                return this.SkinDataList.Count;
            }
        }

        public int MaxGroupDataCount
        {
            get
            {
                return _maxDataCount;
            }
        }



        public ValidValuesExtractor ValidValuesExtractor
        {
            get;
            set;
        }



        #endregion

        #region Public Methods

        #region CRUD for SkinData

        public void AddMeasuredSkinData(ISkinData data)
        {
            // The limit is checked before the item's kind is looked at, so even statistic data is
            // refused when the list is full.
            if (_maxDataCount <= this.SkinDataList.Count)
            {
                throw new OverMaximumDataCountException("IDS_CMSA_CORE_OVER_MEASURED_DATA_COUNT_EXCEPTION_MSG");
            }

            // Only non-statistic data joins the main list and triggers a statistics update; the
            // sublist steps below run either way.
            if (!data.IsStatisticValue())
            {
                this.SkinDataList.Add(data);
                UpdateStatisticData();
            }
            // Only checked items reach the sublists and the evaluation list, while unchecked ones
            // still go into SkinDataList; the ?. guards cover lists set to null through the public
            // setters.
            if (data.IsCheckedData)
            {
                RealSkinData mdata = data as RealSkinData;
                if (mdata != null)
                {
                    this.RealSkinDataList?.Add(mdata);
                    this.Evaluations?.Add(mdata.SkinEvaluator.SkinEvaluation);
                }
            }

            if (data.IsCheckedData)
            {
                ManualAverageData mandata = data as ManualAverageData;
                if (mandata != null)
                {
                    this.CustomAverageDataList?.Add(mandata);
                    this.Evaluations?.Add(mandata.SkinEvaluator.SkinEvaluation);
                }
            }

            // Raised once per add, after every list has been updated, so handlers see the final
            // state.
            this.SkinDataCollectionChanged?.Invoke(this, new SkinDataCollectionEventArgs(SkinDataCollectionOperation.Add));
        }

        public void AddManualAverageData(List<ISkinData> dataList)
        {
            // The name is the localized manual-average label followed by the shared AveragedCount,
            // e.g. the label plus "3" while the counter is 3. The counter moves to 4 only after
            // the add succeeds, so a refused add reuses the same number.
            string name = $"{TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_MEASURED_DATA_NAME_MANUAL_AVERAGE")}{SkinDataHelper.AveragedCount.ToString()}";
            var comment = new MeasuredDataComment(string.Empty);
            comment.IsNewlyCreated = true;
            var averageData = GetManualAverageMeasuredData(dataList, new MeasuredDataName(name), comment);
            AddMeasuredSkinData(averageData);
            SkinDataHelper.AveragedCount++;
        }

        /// <summary>
        /// Deletes each item in turn, recomputing statistics for each one, but raises a single
        /// Delete event at the end.
        /// </summary>
        public void DeleteSomeSkinData(List<ISkinData> dataList)
        {
            foreach (ISkinData data in dataList)
            {
                DeleteISkinData(data);
            }

            this.SkinDataCollectionChanged?.Invoke(this, new SkinDataCollectionEventArgs(SkinDataCollectionOperation.Delete));
        }

        public List<MeasuredImageData> GetImageList()
        {
            List<MeasuredImageData> ret = new List<MeasuredImageData>();
            foreach (var skin in this.SkinDataList)
            {
                IProperty skinprop = null;
                var sd = skin as RealSkinData;
                if (sd != null)
                {
                    // Only RealSkinData items with a SampleImage property contribute, each paired
                    // with its displayed name; if the property is of another type, the as cast
                    // puts null into the entry.
                    sd.MeasData.Properties.TryGetValue(PropertyCode.SampleImage, out skinprop);
                    if (skinprop != null)
                    {
                        ret.Add(new MeasuredImageData(skinprop as SampleImage, sd.SkinDataName.DisplayedString));
                    }
                }
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// Unlike adding, removal from the sublists and the evaluation list ignores the checked
        /// state; List.Remove simply returns false for items that are not present.
        /// </summary>
        private void DeleteISkinData(ISkinData data)
        {
            if (!data.IsStatisticValue())
            {
                this.SkinDataList.Remove(data);
                UpdateStatisticData();
            }

            RealSkinData mdata = data as RealSkinData;
            if (mdata != null)
            {
                this.RealSkinDataList?.Remove(mdata);
                this.Evaluations?.Remove(mdata.SkinEvaluator.SkinEvaluation);
            }
            ManualAverageData mandata = data as ManualAverageData;
            if (mandata != null)
            {
                this.CustomAverageDataList?.Remove(mandata);
                this.Evaluations?.Remove(mandata.SkinEvaluator.SkinEvaluation);
            }
        }

        public IReadOnlyCollection<ISkinData> GetSkinDataList()
        {
            // Returns the live list itself behind a read-only interface, so later changes show
            // through.
            return this.SkinDataList;
        }

        public IReadOnlyCollection<ISkinData> GetAvailableDataList()
        {
            var buffer = new List<ISkinData>();
            // AverageData comes first when checked, followed by the checked items in list order;
            // AverageData is never null after construction because the constructor computes it.
            if (this.AverageData.IsCheckedData)
            {
                buffer.Add(this.AverageData);
            }

            foreach (ISkinData data in this.SkinDataList)
            {
                if (data.IsCheckedData)
                {
                    buffer.Add(data);
                }
            }

            return buffer;
        }

        public ISkinDataCollectionDTO ToDTO()
        {
            var dtoList = new List<IComputableDataDTO>();
            // Only RealSkinData and ManualAverageData are written, in list order; other ISkinData
            // types are dropped from the DTO.
            foreach (var s in _skinDataList)
            {
                var skin = s as RealSkinData;
                if (skin != null)
                {
                    dtoList.Add(skin.ToDTO());
                }
                ManualAverageData mandata = s as ManualAverageData;
                if (mandata != null)
                {
                    dtoList.Add(mandata.ToDTO());
                }
            }

            return new SkinDataCollectionDTO_V1(dtoList);
        }

        public static SkinDataCollection FromDTO(ISkinDataCollectionDTO collectionDto)
        {
            // Any version other than 1, or a version-1 DTO of another class, throws
            // NotSupportedException.
            if (collectionDto.Version == 1)
                return FromDTO_V1(collectionDto);
            throw new System.NotSupportedException();
        }

        private static SkinDataCollection FromDTO_V1(ISkinDataCollectionDTO collectionDto)
        {
            var dto = collectionDto as SkinDataCollectionDTO_V1;
            if (dto != null)
            {
                return new SkinDataCollection(GetSkinDataListFromDTO(dto));
            }
            throw new System.NotSupportedException();
        }

        private static IEnumerable<ISkinData> GetSkinDataListFromDTO(SkinDataCollectionDTO_V1 dto)
        {
            List<ISkinData> skinDataList = new List<ISkinData>();
            // DTOs that are neither skin nor manual-average DTOs are skipped. The rest keep their
            // order, which decides which real item UpdateEvaluations selects.
            foreach (var data in dto.DataCollection)
            {
                var skinDto = data as ISkinDataDTO;
                if (skinDto != null)
                {
                    skinDataList.Add(RealSkinData.FromDTO(skinDto));
                    continue;
                }
                var averageDto = data as IManualAverageDataDTO;
                if (averageDto != null)
                {
                    skinDataList.Add(ManualAverageData.FromDTO(averageDto));
                    continue;
                }
            }
            return skinDataList;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The average must be computed first, because GetUpdatedAverageData reads the previous
        /// AverageData to carry its checked state over.
        /// </summary>
        public void UpdateStatisticData()
        {
            this.AverageData = this.GetUpdatedAverageData();
            this.StandardDeviationData = this.GetUpdatedStandardDeviationData();
        }

        /// <summary>
        /// Meant for construction only, since it appends to the sublists without clearing them.
        /// Example: items real A, manual M, real B give Evaluations [A, M] and SelectedEvaluations
        /// [B], because the last real item's evaluation is moved across.
        /// </summary>
        private void UpdateEvaluations()
        {
            foreach(var d in _skinDataList)
            {
                var skin = d as RealSkinData;
                if (skin != null)
                {
                    _realSkinDataList.Add(skin);
                    this._evaluation.Add(skin.SkinEvaluator.SkinEvaluation);
                }
                var ave = d as ManualAverageData;
                if (ave != null)
                {
                    _customAverageDataList.Add(ave);
                    this._evaluation.Add(ave.SkinEvaluator.SkinEvaluation);
                }
            }
            if (_realSkinDataList.Any())
            {
                this._evaluation.Remove(_realSkinDataList.LastOrDefault().SkinEvaluator.SkinEvaluation);
                this._selectedEvaluation.Add(_realSkinDataList.LastOrDefault().SkinEvaluator.SkinEvaluation);
            }
        }

        #endregion

        #region Statistic Methods
        private ISkinData GetUpdatedAverageData()
        {
            // With fewer than two checked items there is no group average. The NullSkinData
            // placeholder keeps the previous checked state, or true if there was none, and
            // AverageEvaluation is cleared.
            if (this.SkinDataList.Where(x => x.IsCheckedData).Count() < 2)
            {
                this.AverageEvaluation = null;
                bool ischecked = this.AverageData != null ? this.AverageData.IsCheckedData : true;
                return new NullSkinData(SkinDataTypeEnum.AverageData)
                {
                    IsCheckedData = ischecked,
                };
            }

            // A fresh average inherits the previous checked state, defaulting to false. For
            // example, a collection that starts empty holds a checked NullSkinData, so the average
            // built once a second checked item arrives is checked too.
            var isAverageDataChecked = this.AverageData != null
                ? this.AverageData.IsCheckedData
                : false;

            var averageData = new GroupAverageSkinData(ExtractCheckedEvaluations(this.SkinDataList), isAverageDataChecked);
            // AverageEvaluation is exposed only while the average is checked.
            this.AverageEvaluation = isAverageDataChecked
                ? averageData.SkinEvaluator.SkinEvaluation
                : null;
            return averageData;
        }

        private ISkinData GetUpdatedStandardDeviationData()
        {
            // Same two-checked-item threshold as the average, but this placeholder's checked state
            // is left as NullSkinData sets it.
            if (this.SkinDataList.Where(x => x.IsCheckedData).Count() < 2)
            {
                return new NullSkinData(SkinDataTypeEnum.StandardDeviationData);
            }

            return new StandardDeviationSkinData(ExtractCheckedEvaluations(this.SkinDataList));
        }

        private List<Evaluation> ExtractCheckedEvaluations(List<ISkinData> dataList)
        {
            List<Evaluation> result = new List<Evaluation>();

            foreach (var data in dataList.Where(x => x.IsCheckedData))
            {
                var skinData = data as RealSkinData;
                if (skinData != null && skinData.IsCheckedData)
                {
                    // For real measurements, a new SkinEvaluator is built from MeasData instead of
                    // using the item's own SkinEvaluator, while manual averages reuse their stored
                    // evaluation.
                    var evaluator = new SkinEvaluator(skinData.MeasData);
                    result.Add(evaluator.SkinEvaluation);
                    continue;
                }

                var manualData = data as ManualAverageData;
                if (manualData != null && manualData.IsCheckedData)
                {
                    result.Add(manualData.SkinEvaluator.SkinEvaluation);
                    continue;
                }
            }

            return result;
        }

        #endregion
        private ISkinData GetManualAverageMeasuredData(List<ISkinData> dataList, MeasuredDataName averageName, MeasuredDataComment comment)
        {
            // The averaged data is built from the evaluations of exactly the items passed in,
            // whether checked or not.
            return new ManualAverageData(this.ExtractSelectedEvaluations(dataList), null, null, averageName, comment);
        }

        /// <summary>
        /// Handles each type the same way as ExtractCheckedEvaluations but without the checked
        /// filter; items of other types contribute nothing.
        /// </summary>
        private List<Evaluation> ExtractSelectedEvaluations(List<ISkinData> dataList)
        {
            List<Evaluation> result = new List<Evaluation>();

            foreach (var data in dataList)
            {
                var skinData = data as RealSkinData;
                if (skinData != null)
                {
                    var evaluator = new SkinEvaluator(skinData.MeasData);
                    result.Add(evaluator.SkinEvaluation);
                    continue;
                }

                var manualData = data as ManualAverageData;
                if (manualData != null)
                {
                    result.Add(manualData.SkinEvaluator.SkinEvaluation);
                    continue;
                }
            }

            return result;
        }

    }
}
