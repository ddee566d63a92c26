/*
 * Holds one spectral measurement reply: a reflectance array, an error code string, and the
 * specular component, UV condition and UV cut settings the measurement was taken under. The data
 * count is fixed once the object is built and sizes the initial array. The array setter accepts an
 * array of any length, though, so after it is replaced SpectrumDataCount and
 * ReflectanceValueArray.Length may no longer match.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 分光測定受信データ
    /// </summary>
    internal class CM2600dMeasurementReceiveData
    {
        /// <summary>
        /// 分光測定データ数
        /// </summary>
        private int _spectrumDataCount;

        /// <summary>
        /// 分析後の反射率
        /// </summary>
        private double[] _reflectanceValueArray;

        /// <summary>
        /// エラーコード
        /// </summary>
        private string _errcode;

        /// <summary>
        /// Data
        /// </summary>
        private CM2600dConst.CM2600dSpecularComponentEnum _specularComponent;

        /// <summary>
        /// Data
        /// </summary>
        private CM2600dConst.CM2600dUvConditionEnum _uvCondition;

        /// <summary>
        /// Data
        /// </summary>
        private CM2600dConst.CM2600dUvCutEnum _uvCut;

        /// <summary>
        /// Takes the count and the three measurement settings; Errcode is not set here and stays
        /// null until a caller assigns it.
        /// </summary>
        public CM2600dMeasurementReceiveData(int spectrumDataCount, CM2600dConst.CM2600dSpecularComponentEnum specularComponent, CM2600dConst.CM2600dUvConditionEnum uvCondition, CM2600dConst.CM2600dUvCutEnum uvCut)
        {
            this._spectrumDataCount = spectrumDataCount;
            this._specularComponent = specularComponent;
            this._uvCondition = uvCondition;
            this._uvCut = uvCut;
            // The allocation reads SpectrumDataCount, so it has to come after the count field is
            // assigned. For example, a count of 31 gives 31 entries that all start at 0.0. A
            // negative count makes the allocation throw OverflowException.
            this._reflectanceValueArray = new double[this.SpectrumDataCount];
        }

        /// <summary>
        /// Gets 分光測定データ数ゲッター
        /// </summary>
        public int SpectrumDataCount => this._spectrumDataCount;

        /// <summary>
        /// Gets or sets 分析後の反射率
        /// </summary>
        public double[] ReflectanceValueArray { get => this._reflectanceValueArray; set => this._reflectanceValueArray = value; }

        /// <summary>
        /// エラーコード
        /// </summary>
        public string Errcode
        {
            get => _errcode;
            // Any string, including null, is stored without checks.
            set =>_errcode = value;
        }

        /// <summary>
        /// Data
        /// </summary>
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent
        {
            get => this._specularComponent;
            set => this._specularComponent = value;
        }

        /// <summary>
        /// Data
        /// </summary>
        public CM2600dConst.CM2600dUvConditionEnum UvCondition
        {
            get => this._uvCondition;
            set => this._uvCondition = value;
        }

        /// <summary>
        /// Data
        /// </summary>
        public CM2600dConst.CM2600dUvCutEnum UvCut
        {
            get => this._uvCut;
            // The three setting setters can change values after construction without touching the
            // reflectance array.
            set => this._uvCut = value;
        }
    }
}
