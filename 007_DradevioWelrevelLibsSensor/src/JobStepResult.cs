/*
 * Holds the data for a job step that shows measurement results: its index within the job, the
 * measurement condition, the two observer/illuminant settings, the list of custom colorimetric
 * indices, and whether the previous and next actions may be pressed. Every value is supplied once
 * through the constructor and the setters are private, so the properties cannot be reassigned
 * afterwards; StepType is not a parameter and is always RESULT.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 作業ステップの測定結果
    /// </summary>
    public class JobStepResult : IJobStep
    {
        #region プロパティ

        private int _stepNum;

        /// <summary>
        /// 対象作業内の作業Index
        /// </summary>
        public int StepNum { get => _stepNum; private set => _stepNum = value; }

        /// <summary>
        /// Backs StepType; the constructor fixes it to RESULT, so this class cannot represent any
        /// other step kind.
        /// </summary>
        private JobStepTypeEnum _stepType;

        /// <summary>
        /// 作業種別
        /// </summary>
        public JobStepTypeEnum StepType { get => _stepType; private set => _stepType = value; }

        private IMeasurementCondition _measurementCondition;

        /// <summary>
        /// 測定条件
        /// </summary>
        public IMeasurementCondition MeasurementCondition { get => _measurementCondition; private set => _measurementCondition = value; }

        private SensorObserverIlluminant _primaryObservationCondition;

        /// <summary>
        /// 測定観測条件1
        /// </summary>
        public SensorObserverIlluminant PrimaryObservationCondition { get => _primaryObservationCondition; private set => _primaryObservationCondition = value; }

        private SensorObserverIlluminant _secondaryObservationCondition;

        /// <summary>
        /// 測定観測条件2
        /// </summary>
        public SensorObserverIlluminant SecondaryObservationCondition { get => _secondaryObservationCondition; private set => _secondaryObservationCondition = value; }

        /// <summary>
        /// Stores the list reference passed to the constructor, not a copy, so later changes the
        /// caller makes to that list are seen through CustomItemList, and a null argument is kept
        /// as null.
        /// </summary>
        private List<SensorCustomIndexEnum> _customItemList;

        /// <summary>
        /// 測定カスタム測色指標リスト
        /// </summary>
        public List<SensorCustomIndexEnum> CustomItemList { get => _customItemList; private set => _customItemList = value; }

        /// <summary>
        /// The navigation flags are only stored; nothing here derives them from StepNum, so the
        /// caller decides whether the first or last step disables them.
        /// </summary>
        private bool _isEnablePrev;

        /// <summary>
        /// 前へを押下できるか
        /// </summary>
        public bool IsEnablePrev { get => _isEnablePrev; private set => _isEnablePrev = value; }

        private bool _isEnableNext;

        /// <summary>
        /// 次へを押下できるか
        /// </summary>
        public bool IsEnableNext { get => _isEnableNext; private set => _isEnableNext = value; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 作業ステップの測定結果
        /// </summary>
        /// <param name="stepNum">対象作業内の作業Index</param>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="primaryObservationCondition">測定観測条件1</param>      
        /// <param name="secondaryObservationCondition">測定観測条件2</param>
        /// <param name="customItemList">測定カスタム測色指標リスト</param>        
        /// <param name="isEnablePrev">前へを押下できるか</param>
        /// <param name="isEnableNext">次へを押下できるか</param>
        public JobStepResult(int stepNum, IMeasurementCondition measurementCondition, SensorObserverIlluminant primaryObservationCondition, SensorObserverIlluminant secondaryObservationCondition, List<SensorCustomIndexEnum> customItemList, bool isEnablePrev, bool isEnableNext)
        {
            StepNum = stepNum;
            StepType = JobStepTypeEnum.RESULT;
            MeasurementCondition = measurementCondition;
            PrimaryObservationCondition = primaryObservationCondition;
            SecondaryObservationCondition = secondaryObservationCondition;
            CustomItemList = customItemList;
            IsEnablePrev = isEnablePrev;
            IsEnableNext = isEnableNext;
        }

        #endregion
    }
}
