namespace DradeVio.NewCMSA.Core
{
    using System;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.QC;
    using Prism.Mvvm;

    /// <summary>
    /// Class for Empty SkinData(ex: SD, CV, IOS...) with "NA" display characteristics.
    /// </summary>
    public class NullSkinData : BindableBase, ISkinData
    {
        /// <summary>
        /// _isCheckedData
        /// </summary>
        private bool _isCheckedData;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullSkinData"/> class.
        /// Default Constructor <see cref="NullSkinData"/>
        /// </summary>
        /// <param name="dataType"><see cref="SkinDataTypeEnum"/></param>
        public NullSkinData(SkinDataTypeEnum dataType)
        {
            // Every instance gets a fresh ID, so two placeholders of the same data type never
            // compare equal by ID.
            ID = Guid.NewGuid();
            SkinDataType = dataType;
            // Writes the backing field directly, so no PropertyChanged is raised while the object
            // is still being built.
            SetInitialCheck();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullSkinData"/> class.
        /// For creating NullSkinData ① from backup or ②display for columnOption displaying.
        /// </summary>
        /// <param name="dataType"><see cref="SkinDataTypeEnum"/></param>
        /// <param name="isCheckedData">Measurement and calculation result check flag</param>
        public NullSkinData(SkinDataTypeEnum dataType, bool isCheckedData)
        {
            ID = Guid.NewGuid();
            SkinDataType = dataType;
            // Uses the caller's flag instead of the type-based default, so a restored check state
            // is kept.
            IsCheckedData = isCheckedData;
        }

        /// <inheritdoc/>
        public Guid ID { get; }

        /// <inheritdoc/>
        public SkinDataTypeEnum SkinDataType { get; }

        /// <inheritdoc/>
        public bool IsCheckedData
        {
            get
            {
                return this._isCheckedData;
            }

            set
            {
                SetProperty(ref _isCheckedData, value);
            }
        }

        /// <inheritdoc/>
        public IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon)
        {
            // A placeholder has no values, so every item and observation condition yields a
            // not-available result.
            return new NotAvailableEvaluationResult();
        }

        /// <inheritdoc/>
        public void DeleteImageIfExist()
        {
            // noop
        }

        /// <summary>
        /// Set IsCheckedData default value
        /// </summary>
        private void SetInitialCheck()
        {
            // Only average data starts checked and standard deviation starts unchecked; any other
            // type keeps the default false.
            switch (this.SkinDataType)
            {
                case SkinDataTypeEnum.AverageData:
                    this._isCheckedData = true;
                    break;

                case SkinDataTypeEnum.StandardDeviationData:
                    this._isCheckedData = false;
                    break;
            }
        }
    }
}
