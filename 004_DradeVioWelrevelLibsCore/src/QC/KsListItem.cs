/*
 * Models a list item whose value comes from instrument colour measurement. It holds display-string
 * templates, a rounding digit count, an optional wavelength, an observation condition and
 * simultaneous calculation parameters. Items are read from version 1 or version 2 DTOs and always
 * written back as version 2. Evaluation goes through Dispatch to an Evaluator. GetCalcParam
 * derives the CalcParam either from the calculation parameters or from the Id and the sample
 * spectrum. Ordering and equality compare Id first, then the observation condition and the
 * calculation parameters, while the hash uses Id alone.
 */
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測色器による値
    /// </summary>
    public class KsListItem : ICalcColorListItem, IListItem, IComparable<IListItem>, IEquatable<IListItem>, IDeepCloneable<IListItem>, IListItemDigit
    {
        /// <summary>
        /// Collapses the detailed measured type to 0 (Reflectance, PetriDish) or 1 (Transmittance,
        /// Liquid) for use as a calculation argument. A type missing from this table makes the
        /// Dictionary indexer throw KeyNotFoundException in GetMeasuredType.
        /// </summary>
        private static readonly Dictionary<MeasuredTypeEnum, int> _measuredTypeTable = new Dictionary<MeasuredTypeEnum, int>
        {
            { MeasuredTypeEnum.Reflectance, 0 },
            { MeasuredTypeEnum.Transmittance, 1 },
            { MeasuredTypeEnum.PetriDish, 0 },
            { MeasuredTypeEnum.Liquid, 1 }
        };

        /// <summary>
        /// Used for Id -4000: its display string fills the templates, and its index in the sample
        /// spectrum becomes the first calculation argument.
        /// </summary>
        private Wavelength _optionalWavelength;

        // KSのListItemに格納されている測色値で、データ側を示すID(シリアライズ対象)
        private int _id;

        // LaやbやdEabやBI、Tintなど(表示文字列)
        private string _dispstr;

        // 測色値一覧画面で選択された単数もしくは複数のリストアイテムを説明するための情報(表示文字列)
        private string _dispstr_selected;

        /// <summary>
        /// シリアルプリント専用の表示文字列(表示文字列）
        /// <para>
        /// LaやbやdEabやBI、Tintなど
        /// 実装上のポイント:
        /// 	機能の指定がある場合は、互換性の観点から専用の表示文字列を使うことが多いが、
        /// 	ClassDiagram設計時の当初の要求はなかった。
        /// 	そのため他モジュールのDispStringを作ることができず、定義。
        /// </para>
        /// </summary>
        private string _dispstr_serialprint;

        /// <summary>
        /// Exposed read-only through IsJudgeable and copied into the DTO.
        /// </summary>
        private bool _isJudgeable;

        /// <summary>
        /// ListItemExtension reads Scope to decide whether whole-data or per-bank evaluation
        /// applies.
        /// </summary>
        private ListItemScope _scope;

        /// <summary>
        /// Null for items read from version 1. DispString_Selected then falls back to the plain
        /// _dispstr, and DeepClone skips cloning it.
        /// </summary>
        private ObservationConditionItem _observationConditionItem;

        // 同時測色結果
        private CalcColorParameterCollection _calcColorParameters;

        /// <summary>
        /// Rounding digit count, stored as given and written unchanged to the DTO.
        /// </summary>
        private int _decimalDigit;

        /// <summary>
        /// Stores every argument without validation. Leaving calcColorParameter null selects the
        /// branches without calculation parameters in the display methods and in GetCalcParam.
        /// </summary>
        public KsListItem(int id, bool isJudgeable, ListItemScope scope, Wavelength optionalWavelength,
                          string dispstr, string dispstr_selected, int decimalDigit, string dispstr_serialprint, ObservationConditionItem observationConditionItem,
                          CalcColorParameterCollection calcColorParameter = null)
        {
            Id = id;
            _scope = scope;
            _isJudgeable = isJudgeable;
            _observationConditionItem = observationConditionItem;
            _optionalWavelength = optionalWavelength;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint = dispstr_serialprint;
            _decimalDigit = decimalDigit;
            _calcColorParameters = calcColorParameter;
        }

        /// <summary>
        /// KsListItem.Idは独立で新規定義する
        /// </summary>
        public int Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        public ListItemScope Scope => _scope;

        public ObservationConditionItem ObservationConditionItem => _observationConditionItem;

        /// <summary>
        /// Because the setter is public, replacing the collection later switches which branch the
        /// display methods, CompareTo and GetCalcParam take.
        /// </summary>
        public CalcColorParameterCollection CalcColorParameters { get { return _calcColorParameters; } set { _calcColorParameters = value; } }

        public Wavelength OptionalWavelength { get { return _optionalWavelength; } set { _optionalWavelength = value; } }

        public bool IsJudgeable => _isJudgeable;

        /// <summary>
        /// 丸め桁数
        /// </summary>
        public int DecimalDigit { get { return _decimalDigit; } set { _decimalDigit = value; } }

        /// <summary>
        /// Only versions 1 and 2 are readable; for example, a DTO with Version 3 throws with the
        /// message ending in "3".
        /// </summary>
        public static KsListItem FromDTO(IKsListItemDTO dto)
        {
            // not found
            if (dto == null) throw new InvalidReadDataApplicationException("Expected IKsListItemDTO type DTO given null.");

            // Version約束
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
            }
            throw new InvalidReadDataApplicationException("Unsupported IKsListItemDTO version: " + dto.Version);
        }

        /// <summary>
        /// Laやb*などを返す。
        /// </summary>
        /// <returns></returns>
        public string DispString()
        {
            // _dispstr is a translation key, resolved through TheGlobalization on every call.
            return TheGlobalization.Default.T(_dispstr);
        }

        /// <summary>
        /// 「データ／L＊a＊b＊／CIE 1976 (L*, a*, b*)」のように条件を付加した表示名を返す。
        /// observationConditionItemがnullの時はDispstrを使用する。
        /// </summary>
        /// <returns></returns>
        public string DispString_Selected()
        {
            // The number of format arguments depends on the branch. With calculation parameters,
            // Id -4000 passes only the calculation-parameter text, while other Ids pass the
            // observation condition as {0} and the parameters as {1}. Without them, Id -4000
            // passes the wavelength text, and other Ids pass the observation condition, or no
            // argument when it is null.
            if (CalcColorParameters != null)
            {
                if (Id == -4000)
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), _calcColorParameters.DispStringForSelectedItem());
                }
                else
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), _observationConditionItem.DispString(), _calcColorParameters.DispStringForSelectedItem());
                }
            }
            else
            {
                if (Id == -4000)
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), OptionalWavelength.DispString());
                }
                if (_observationConditionItem != null)
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), _observationConditionItem.DispString());
                else
                    return string.Format(TheGlobalization.Default.T(_dispstr));
            }
        }

        /// <summary>
        /// シリアルプリント専用：
        /// 「データ／L＊a＊b＊／CIE 1976 (L*, a*, b*)」のように条件を付加した表示名を返す。
        /// <para>
        /// 機能の仕様書で「リスト設定」フォーマットを使うように指定されている。
        /// 互換性の観点から DISP_LIST0～7を使う必要性がある。
        /// </para>
        /// <para>
        /// DISP_LIST0～7は独立のinfrastructureのグローバリゼーションの該当機能がないため、
        /// 別のdispstr_serialprintを持ち、使用する方式とした。
        /// </para>
        /// </summary>
        /// <returns></returns>
        public string DispString_SerialPrint()
        {
            // Same branch structure as DispString_Selected but formats the serial-print template.
            // Without calculation parameters and with an Id other than -4000, the translated
            // serial-print string is returned without any formatting.
            if (CalcColorParameters != null)
            {
                if (Id == -4000)
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_serialprint), _calcColorParameters.DispStringForSelectedItem());
                }
                else
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_serialprint), _observationConditionItem.DispString(), _calcColorParameters.DispStringForSelectedItem());
                }
            }
            else
            {
                if (Id == -4000)
                {
                    // In this branch the selected-item template is formatted, not the serial-print
                    // one.
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), OptionalWavelength.DispString());
                }
                return TheGlobalization.Default.T(_dispstr_serialprint);
            }
        }

        /// <summary>
        /// 計測値表示名の表示文字列を返す。
        /// <para>
        /// [条件名/]計測値[/色空間/XXX[/同時演算名]]
        /// </para>
        /// </summary>
        /// <returns></returns>
        public string DispString_InstrumentDisplay()
        {
            // Mirrors DispString_SerialPrint branch for branch and returns the same text; editing
            // one method does not change the other.
            if (CalcColorParameters != null)
            {
                if (Id == -4000)
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_serialprint), _calcColorParameters.DispStringForSelectedItem());
                }
                else
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_serialprint), _observationConditionItem.DispString(), _calcColorParameters.DispStringForSelectedItem());
                }
            }
            else
            {
                if (Id == -4000)
                {
                    return string.Format(TheGlobalization.Default.T(_dispstr_selected), OptionalWavelength.DispString());
                }
                return TheGlobalization.Default.T(_dispstr_serialprint);
            }
        }

        private static KsListItem FromDTO_V2(IKsListItemDTO dto)
        {
            // Requires the concrete KsListItemDTO_V2 class; another implementation reporting
            // Version 2 throws here.
            KsListItemDTO_V2 impldto = dto as KsListItemDTO_V2;
            if (impldto == null)
                throw new InvalidReadDataApplicationException("Expected DTO to be KsListItemDTO_V2 type, given :" + dto);
            // The observation condition is converted only when present, so a stored null stays
            // null. The wavelength and calculation-parameter DTOs go straight to their own FromDTO
            // methods.
            return new KsListItem(impldto.Id, impldto.IsJudgeable, impldto.Scope,
                                  Wavelength.FromDTO(impldto.OptionalWavelength), impldto.Dispstr,
                                  impldto.DispstrSelected, impldto.DecimalDigit, impldto.DispstrSerialPrint, impldto.ObservationConditionItem != null ? ObservationConditionItem.FromDTO(impldto.ObservationConditionItem) : null, CalcColorParameterCollection.FromDTO(impldto.CalcColorParameterCollection));
        }

        /// <summary>
        /// Version 1 records carry no serial-print string, observation condition or calculation
        /// parameters, so these become string.Empty, null and null. Items read this way have a null
        /// observation condition, which ToDTO writes as null and FromDTO_V2 reads back as null.
        /// </summary>
        private static KsListItem FromDTO_V1(IKsListItemDTO dto)
        {
            // Requires the concrete KsListItemDTO_V1 class.
            KsListItemDTO_V1 impldto = dto as KsListItemDTO_V1;
            if (impldto == null)
                throw new InvalidReadDataApplicationException("Expected DTO to be KsListItemDTO_V2 type, given :" + dto);
            return new KsListItem(impldto.Id, impldto.IsJudgeable, impldto.Scope,
                                  Wavelength.FromDTO(impldto.OptionalWavelength), impldto.Dispstr,
                                  impldto.DispstrSelected, impldto.DecimalDigit, string.Empty, null);
        }

        /// <summary>
        /// Double dispatch: the Evaluator overload for KsListItem computes the whole-data result.
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            return e.Evaluate(this);
        }

        /// <summary>
        /// The row variant is called by GetBankValueWith for EachBank scope with the given sample
        /// and target rows.
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        /// <summary>
        /// Always writes version 2, so a version 1 item is upgraded on save. OptionalWavelength
        /// must be non-null here, while the observation condition and calculation parameters may
        /// be null.
        /// </summary>
        public IListItemDTO ToDTO()
        {
            return new KsListItemDTO_V2(Id, Scope, _isJudgeable, _optionalWavelength.ToDTO(), _dispstr, _dispstr_selected, _decimalDigit, _dispstr_serialprint, _observationConditionItem != null ? _observationConditionItem.ToDTO() : null, _calcColorParameters != null ? _calcColorParameters.ToDTO() : null);
        }

        /// <summary>
        /// Builds the same version 2 DTO as ToDTO.
        /// </summary>
        public IListItemDTO ToIListItemDTO()
        {
            return new KsListItemDTO_V2(Id, Scope, _isJudgeable, _optionalWavelength.ToDTO(), _dispstr, _dispstr_selected, _decimalDigit, _dispstr_serialprint, _observationConditionItem != null ? _observationConditionItem.ToDTO() : null, _calcColorParameters != null ? _calcColorParameters.ToDTO() : null);
        }

        /// <summary>
        /// IListItemとの結果比較方法
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(IListItem other)
        {
            // The Id difference decides the order first. For example, Id -4101 against -4104 gives
            // 3, so this item sorts after the other.
            var result = Id - other.Id;
            // Equal Ids whose items carry no observation condition (see HasObservationCondition)
            // are ordered by calculation parameters for -4000, and are otherwise equal.
            if (result == 0 && HasObservationCondition(Id) == false)
            {
                // use Id comparison
                if (Id == -4000)
                {
                    KsListItem otherKls = other as KsListItem;
                    return new CalcColorParameterComparer().Compare(this.CalcColorParameters, otherKls.CalcColorParameters);
                }

                return result;
            }
            else if (result == 0)
            {
                // Equal Ids with an observation condition: a non-KsListItem other sorts after this
                // item (-1). Otherwise the observation conditions decide. Calculation parameters
                // break a tie only when both sides have them, so one side having none still counts
                // as equal.
                KsListItem otherKsListItem = other as KsListItem;

                if (otherKsListItem == null)
                    return -1;

                // ObservationConditionを評価
                var observationResult = (new ObservationConditionComparer()).Compare(this.ObservationConditionItem, otherKsListItem.ObservationConditionItem);

                if (observationResult == 0 && CalcColorParameters != null && otherKsListItem.CalcColorParameters != null)
                    return (new CalcColorParameterComparer()).Compare(this.CalcColorParameters, otherKsListItem.CalcColorParameters);

                return observationResult;
            }

            return result;
        }

        private bool HasObservationCondition(int id)
        {
            // Ids -4104, -4103, -4115 and -4000 are treated as having no observation condition;
            // every other Id as having one.
            if (id == -4104 || id == -4103 || id == -4115 || id == -4000)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        private int CompareTo_ColorId(IListItem other)
        {
            return Id - other.Id;
        }

        /// <summary>
        /// IListItemとの等値比較方法
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IListItem other)
        {
            // Equality is CompareTo returning 0. For example, two -4101 items with equal
            // observation conditions are equal even if only one has calculation parameters.
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// GetHashCodeメソッド
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Items that compare equal always share an Id, so hashing on Id alone keeps hash codes
            // consistent with Equals.
            return Id;
        }

        /// <summary>
        /// 計算パラメータを返す。
        /// </summary>
        /// <returns></returns>
        public CalcParam GetCalcParam(Target target, Sample sample, int sampleIndex)
        {
            // When calculation parameters are set they take precedence: the factory builds the
            // parameter from Id and parameters, and the spectra are not read.
            if (_calcColorParameters != null)
            {
                return CalcParamFactory.CreateCalcParam(this.Id, this.CalcColorParameters);
            }

            // Stays empty for an Id outside the cases below, after the assertion.
            double[] args = new double[] { };

            switch (Id)
            {
                case -4115:
                case -4114:
                case -4113:
                case -4112:
                case -4111:
                case -4110:
                case -4109:
                case -4108:
                case -4107:
                case -4106:
                case -4105:
                case -4104:
                case -4103:
                case -4102:
                case -4101:
                    // Ids -4115 through -4101 get one argument: 0 or 1 for the measured type of
                    // the sample spectrum at sampleIndex.
                    args = new double[] { GetMeasuredType(sample.Data.Spectrums[sampleIndex]) };
                    break;

                case -4000: // SpectralUser値
                    // Id -4000 gets two arguments: the wavelength index in the spectrum, then the
                    // measured type.
                    args = CreateCalcParamStrengthUser(sample.Data.Spectrums[sampleIndex]);
                    break;

                default:
                    // An unexpected Id only asserts and continues, returning a CalcParam with no
                    // arguments.
                    WelrevelAssert.Assert(false, "not expected.");
                    break;
            }

            // The target's spectra are only checked here and do not feed into the arguments.
            if (target.Data.Spectrums == null)
            {
                WelrevelAssert.Assert(false, "not expected.");
            }

            return new CalcParam(this.Id, args);
        }

        /// <summary>
        /// 任意波長の反射率を取得するメソッド
        /// </summary>
        /// <param name="spectrum"></param>
        /// <returns></returns>
        private double[] CreateCalcParamStrengthUser(Spectrum spectrum)
        {
            // The range check runs first, so an out-of-range wavelength reports the range. A
            // wavelength inside the range that TryGetIndex cannot resolve reports the pitch. Both
            // cases log the message and throw CalculationFailedApplicationException.
            if (!spectrum.Contains(OptionalWavelength))
            {
                string message = "OptionalWavelength(" + OptionalWavelength.DispString()
                        + ") range is out of measurement range(" + spectrum.From.DispString() + "-" + spectrum.To.DispString() + ").";
                TheLogger.Error(message);
                throw new CalculationFailedApplicationException(message);
            }

            int index;
            if (spectrum.TryGetIndex(OptionalWavelength, out index))
            {
                // The index comes first and the measured type second, the order the -4000
                // calculation receives them in.
                return new double[] { index, GetMeasuredType(spectrum) };
            }
            else
            {
                string message = "OptionalWavelength(" + OptionalWavelength.DispString()
                        + ") is out of measurement wavelength(" + spectrum.Pitch.DispString() + ").";
                TheLogger.Error(message);
                throw new CalculationFailedApplicationException(message);
            }
        }

        /// <summary>
        /// 詳細なMeasuredTypeを、基本的なMeasuredType（反射／透過）に落として返すメソッド
        /// </summary>
        /// <param name="spectrum"></param>
        /// <returns></returns>
        private int GetMeasuredType(Spectrum spectrum)
        {
            // Reads the spectrum's MeasurementType property, casts it to MeasuredType and maps its
            // Value through _measuredTypeTable.
            return _measuredTypeTable[((MeasuredType)spectrum.Properties[PropertyCode.MeasurementType]).Value];
        }

        public IListItem DeepClone()
        {
            // MemberwiseClone copies references. Only the observation condition is deep-cloned, so
            // the clone shares _optionalWavelength and _calcColorParameters with the original.
            var newObject = (KsListItem)MemberwiseClone();
            if (_observationConditionItem != null)
            {
                newObject._observationConditionItem = _observationConditionItem.DeepClone();
            }
            return newObject;
        }

        /// <summary>
        /// シリアルプリント専用ヘッダ（DispStringを置き換えるため、表示文字列のみ更新する）時に使用する。
        /// </summary>
        /// <param name="dispstr">LaやbやdEabやBI、Tintなど</param>
        public void SetDispstrSerialPrint(string dispstr)
        {
            // Changes only the serial-print template, which DispString_SerialPrint,
            // DispString_InstrumentDisplay and ToDTO use.
            _dispstr_serialprint = dispstr;
        }
    }
}
