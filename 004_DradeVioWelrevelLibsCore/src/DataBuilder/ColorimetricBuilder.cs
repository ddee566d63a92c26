/*
 * Holds ten colour-scale readings as strings and passes itself to the Colorimetric constructor in
 * Build. The readings can be set one at a time through chainable setters or all at once from a
 * dictionary keyed by Colorimetric.ColorimetricTypeEnum. The underscore-suffixed getters expose
 * the stored strings. Nothing is parsed or validated here, and a reading that was never supplied
 * stays null.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 表色計用ビルダー
    /// </summary>
    public class ColorimetricBuilder : MeasuredDataComponentBuilder
    {
        #region メンバ変数

        /// <summary>
        /// Each field starts null and keeps exactly the string given; the setters and
        /// ColorimetricDictionary are the only writers.
        /// </summary>
        private String _gardner;
        private String _hazenApha;
        private String _iodineColorNumber;
        private String _phEuAuto;
        private String _phEuB;
        private String _phEuBY;
        private String _phEuY;
        private String _phEuGY;
        private String _phEuR;
        private String _usPharmacopeia;

        #endregion // member

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="at">データ属性</param>
        public ColorimetricBuilder(DataAttribute at) : base(at) { }

        #endregion // Constructor

        #region プロパティ

        /// <summary>
        /// Read-only views of the stored strings; each returns null when neither its setter nor
        /// ColorimetricDictionary supplied a value.
        /// </summary>
        public String Gardner_
        {
            get
            {
                return _gardner;
            }
        }

        public String HazenApha_
        {
            get
            {
                return _hazenApha;
            }
        }

        public String IodineColorNumber_
        {
            get
            {
                return _iodineColorNumber;
            }
        }

        public String PhEuAuto_
        {
            get
            {
                return _phEuAuto;
            }
        }

        public String PhEuB_
        {
            get
            {
                return _phEuB;
            }
        }

        public String PhEuBY_
        {
            get
            {
                return _phEuBY;
            }
        }

        public String PhEuY_
        {
            get
            {
                return _phEuY;
            }
        }

        public String PhEuGY_
        {
            get
            {
                return _phEuGY;
            }
        }

        public String PhEuR_
        {
            get
            {
                return _phEuR;
            }
        }

        public String UsPharmacopeia_
        {
            get
            {
                return _usPharmacopeia;
            }
        }

        #endregion // プロパティ

        #region メンバ関数

        /// <summary>
        /// 辞書から各値を設定
        /// </summary>
        public ColorimetricBuilder ColorimetricDictionary(Dictionary<Colorimetric.ColorimetricTypeEnum, string> data)
        {
            // Collects the six optional Ph EU readings; a key absent from data leaves its slot
            // null, so that field is cleared below.
            var buf = new string[10];
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_AUTO)) { buf[0] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_AUTO]; }
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_B)) { buf[1] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_B]; }
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_BY)) { buf[2] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_BY]; }
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_Y)) { buf[3] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_Y]; }
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_GY)) { buf[4] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_GY]; }
            if (data.ContainsKey(Colorimetric.ColorimetricTypeEnum.Ph_EU_R)) { buf[5] = data[Colorimetric.ColorimetricTypeEnum.Ph_EU_R]; }

            // All six Ph EU fields are overwritten, including with null. A value set earlier
            // through PhEuB and the others is therefore lost when ColorimetricDictionary runs
            // afterwards, so per-field setters should be called after it. Example: a dictionary
            // holding only Gardner, Hazen_APHA, Iodine_Color_Number and US_Pharmacopeia leaves all
            // six Ph EU fields null.
            _phEuAuto = buf[0];
            _phEuB = buf[1];
            _phEuBY = buf[2];
            _phEuY = buf[3];
            _phEuGY = buf[4];
            _phEuR = buf[5];
            // These four keys are read through the indexer with no ContainsKey check, so they are
            // required. If any is missing, a KeyNotFoundException is thrown after the Ph EU fields
            // have already been replaced.
            _gardner = data[Colorimetric.ColorimetricTypeEnum.Gardner];
            _hazenApha = data[Colorimetric.ColorimetricTypeEnum.Hazen_APHA];
            _iodineColorNumber = data[Colorimetric.ColorimetricTypeEnum.Iodine_Color_Number];
            _usPharmacopeia = data[Colorimetric.ColorimetricTypeEnum.US_Pharmacopeia];
            return this;
        }

        /// <summary>
        /// GARDNERを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder Gardner(String d)
        {
            // Like every setter below, this replaces one field, stores null unchanged, and returns
            // this for chaining.
            _gardner = d;
            return this;
        }

        /// <summary>
        /// HAZEN(APHA)を設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder HazenApha(String d)
        {
            _hazenApha = d;
            return this;
        }

        /// <summary>
        /// ヨウ素を設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder IodineColorNumber(String d)
        {
            _iodineColorNumber = d;
            return this;
        }

        /// <summary>
        /// PH EUを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuAuto(String d)
        {
            _phEuAuto = d;
            return this;
        }

        /// <summary>
        /// PH EU Bを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuB(String d)
        {
            _phEuB = d;
            return this;
        }

        /// <summary>
        /// PH EU BYを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuBY(String d)
        {
            _phEuBY = d;
            return this;
        }

        /// <summary>
        /// PH EU Yを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuY(String d)
        {
            _phEuY = d;
            return this;
        }

        /// <summary>
        /// PH EU GYを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuGY(String d)
        {
            _phEuGY = d;
            return this;
        }

        /// <summary>
        /// PH EU Rを設定
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public ColorimetricBuilder PhEuR(String d)
        {
            _phEuR = d;
            return this;
        }

        public ColorimetricBuilder UsPharmacopeia(String d)
        {
            _usPharmacopeia = d;
            return this;
        }

        /// <summary>
        /// Colorimetricを生成
        /// </summary>
        /// <returns></returns>
        public virtual Colorimetric Build()
        {
            // Virtual, so a derived builder can override it. No check is made that any reading is
            // present, so a fresh builder yields a Colorimetric built from all-null values.
            return new Colorimetric(this);
        }

        /// <summary>
        /// Returns null for a null input and otherwise a Nullable holding the same double, so the
        /// result equals its argument.
        /// </summary>
        private Nullable<Double> GetColorimetricValue(Nullable<double> data)
        {
            if (data == null)
            {
                return null;
            }
            else
            {
                return new Nullable<Double>(data.Value);
            }
        }

        #endregion
    }
}
