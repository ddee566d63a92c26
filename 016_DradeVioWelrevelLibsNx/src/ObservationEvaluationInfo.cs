/*
 * Carries observation settings for measurement evaluation: two observers, two illuminants, a color
 * space, a color difference equation and a set of custom indexes. It only stores values set by
 * callers and has no logic of its own.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 観察条件-測定評価タブサイド
    /// </summary>
    public class ObservationEvaluationInfo
    {
        #region メンバー
        /// <summary>Observer1</summary>
        private ObserverEnum _observer1;
        /// <summary>Observer2</summary>
        private ObserverEnum _observer2;
        /// <summary>Illuminant1</summary>
        private IlluminantEnum _illuminant1;
        /// <summary>Illuminant2</summary>
        private IlluminantEnum _illuminant2;
        /// <summary>SensorColorSpaceEnum</summary>
        private SensorColorSpaceEnum _colorSpace;
        /// <summary>SensorColorDifferenceEnum</summary>
        private SensorColorDifferenceEnum _equation;
        /// <summary>SensorCustomIndexEnum</summary>
        private IEnumerable<SensorCustomIndexEnum> _customIndex;
        #endregion

        #region プロパティ
        /// <summary>
        /// Observer1
        /// </summary>
        public ObserverEnum Observer1
        {
            get { return this._observer1; }
            // The setter stores any value with no validation and no change event, because the
            // class does not derive from BindableBase, so bound views are not told of updates.
            set { this._observer1 = value; }
        }

        /// <summary>
        /// Observer2
        /// </summary>
        public ObserverEnum Observer2
        {
            get { return this._observer2; }
            set { this._observer2 = value; }
        }

        /// <summary>
        /// Illuminant1
        /// </summary>
        public IlluminantEnum Illuminant1
        {
            get { return this._illuminant1; }
            set { this._illuminant1 = value; }
        }

        /// <summary>
        /// Illuminant2
        /// </summary>
        public IlluminantEnum Illuminant2
        {
            get { return this._illuminant2; }
            set { this._illuminant2 = value; }
        }

        /// <summary>
        /// SensorColorSpaceEnum
        /// </summary>
        public SensorColorSpaceEnum ColorSpace
        {
            // An unset enum field holds the enum's zero value.
            get { return this._colorSpace; }
            set { this._colorSpace = value; }
        }

        /// <summary>
        /// SensorColorDifferenceEnum
        /// </summary>
        public SensorColorDifferenceEnum Equation
        {
            get { return this._equation; }
            set { this._equation = value; }
        }

        /// <summary>
        /// SensorCustomIndexEnum
        /// </summary>
        public IEnumerable<SensorCustomIndexEnum> CustomIndex
        {
            // Null until a caller assigns a sequence, so readers must handle null.
            get { return this._customIndex; }
            set { this._customIndex = value; }
        }
        #endregion
    }
}
