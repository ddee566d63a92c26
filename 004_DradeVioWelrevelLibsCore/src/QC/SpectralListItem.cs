/*
 * Represents one spectral list item whose integer code fixes both its kind and its wavelength,
 * while a negative code marks a difference value. The public constructors decode the code through
 * TypeFromInt, but FromDTO restores a stored item with its saved type and wavelength and does not
 * decode. The display methods build labels from an optional difference prefix, a localized kind
 * prefix and the wavelength, and Dispatch hands the item to an Evaluator. Equality, ordering and
 * hashing all use Id alone.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class SpectralListItem : ICalcColorListItem, IListItemDigit
    {
        private int _id;
        private bool _diff;
        private bool _isJudgeable;
        private int _decimalDigit;

        public SpectralListItem(ListItemCode code) : this((int) code, false, 2)
        {
        }

        public SpectralListItem(ListItemCode code, bool isJudgeable, int decimalDigit = 2) : this((int)code, isJudgeable, decimalDigit)
        {
        }

        public SpectralListItem(int id) : this(id, false, 2)
        {
        }

        /// <summary>
        /// TypeFromInt reads _id, so _id must be assigned before decoding. For example, -550 gives
        /// a difference spectral item at 550 nm.
        /// </summary>
        private SpectralListItem(int id, bool isJudgeable, int decimalDigit = 2)
        {
            _id = id;
            _diff = id < 0;
            _isJudgeable = isJudgeable;
            _decimalDigit = decimalDigit;
            var tuple = TypeFromInt(id);
            Type = tuple.Item1;
            Wavelength = tuple.Item2;
        }

        /// <summary>
        /// Used by FromDTO_V1. Type and wavelength come from the stored data, so no code range
        /// check runs here.
        /// </summary>
        private SpectralListItem(int id, bool isJudgeable, int decimalDigit, Type_t type, Wavelength wavelength)
        {
            _id = id;
            _diff = id < 0;
            _isJudgeable = isJudgeable;
            _decimalDigit = decimalDigit;
            Type = type;
            Wavelength = wavelength;
        }

        public int Id => _id;

        public Type_t Type { get; private set; }

        public Wavelength Wavelength { get; private set; }

        /// <summary>
        /// Always EachBank, so the view model evaluates it once per group trait.
        /// </summary>
        public ListItemScope Scope => ListItemScope.EachBank;

        public int DecimalDigit
        {
            get => _decimalDigit;
            set => _decimalDigit = value;
        }
        public ObservationConditionItem ObservationConditionItem => NoObservationConditionItem.DefaultNoObservationConditionItem;

        public bool IsJudgeable => _isJudgeable;

        /// <summary>
        /// Checks only the 0 to 999 magnitude band. TypeFromInt accepts fewer codes, so a code such
        /// as 850 passes here but still makes the constructor throw.
        /// </summary>
        public static bool IsSpectralListItem(int id)
        {
            int idmagnitude = Math.Abs(id);

            if (0 <= idmagnitude && idmagnitude <= 999) return true;
            return false;
        }

        public static SpectralListItem FromDTO(ISpectralListItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("SpectralListItem", "");
            }
            // Only version 1 is read, and other versions throw NotSupportedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotSupportedException();
        }

        private static SpectralListItem FromDTO_V1(ISpectralListItemDTO dto)
        {
            // A version-1 dto of another class fails the cast and throws the same read error as a
            // null dto.
            var data = dto as SpectralListItemDTO_V1;

            if (data == null)
            {
                throw new InvalidReadDataApplicationException("SpectralListItem", "");
            }

            return new SpectralListItem(data.Id, data.IsJudgeable, data.DecimalDigit, data.Type, Wavelength.FromDTO(data.Wavelength));
        }


        public string DispString()
        {
            string typeStr;
            switch (Type)
            {
                case Type_t.Spectral:
                    typeStr = string.Empty;
                    break;
                case Type_t.Absorbance:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_Absorbance);
                    break;
                case Type_t.KbyS:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_KS);
                    break;
                default:
                    typeStr = string.Empty;
                    break;
            }

            // Spectral items get no kind prefix and no unit, so a difference item at 550 shows
            // only the difference prefix followed by 550.
            return $"{(_diff ? TheGlobalization.Default.T(Resources.QCListItem_Difference) : string.Empty)}{typeStr}{Wavelength.Value_nm}";
        }

        public string DispString_Selected()
        {
            return DispString();
        }

        public string DispString_SerialPrint()
        {
            string typeStr, nm;
            switch (Type)
            {
                case Type_t.Spectral:
                    typeStr = string.Empty;
                    // Only spectral labels carry the nm unit, so 550 prints as 550nm, while K/S at
                    // 550 prints as the K/S prefix followed by 550.
                    nm = Wavelength.Value_nm.ToString()+"nm";
                    break;
                case Type_t.Absorbance:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_Absorbance);
                    nm = Wavelength.Value_nm.ToString();
                    break;
                case Type_t.KbyS:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_KS);
                    nm = Wavelength.Value_nm.ToString();
                    break;
                default:
                    typeStr = string.Empty;
                    nm = Wavelength.Value_nm.ToString();
                    break;
            }

            return $"{(_diff ? TheGlobalization.Default.T(Resources.QCListItem_Difference) : string.Empty)}{typeStr}{nm}";
        }

        public string DispString_InstrumentDisplay()
        {
            string typeStr, nm;
            switch (Type)
            {
                case Type_t.Spectral:
                    typeStr = string.Empty;
                    nm = Wavelength.Value_nm.ToString() + "nm";
                    break;
                case Type_t.Absorbance:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_Absorbance);
                    nm = Wavelength.Value_nm.ToString();
                    break;
                case Type_t.KbyS:
                    typeStr = TheGlobalization.Default.T(Resources.QCListItem_KS);
                    nm = Wavelength.Value_nm.ToString();
                    break;
                default:
                    typeStr = string.Empty;
                    nm = Wavelength.Value_nm.ToString();
                    break;
            }
            return $"{(_diff ? TheGlobalization.Default.T(Resources.QCListItem_Difference) : string.Empty)}{typeStr}{nm}";
        }

        public IEvaluationResult Dispatch(Evaluator e)
        {
            // The cast selects the Evaluator overload for calculated colour items.
            return e.Evaluate((ICalcColorListItem)this);
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate((ICalcColorListItem)this, sRow, tRow);
        }

        public enum Type_t
        {
            Spectral,
            KbyS,
            Absorbance,
            // No native counterpart: the spectral graph's colorimetric and ΔE2000 plots.
            Colorimetric, CieLabDE2000
        }

        /// <summary>
        /// Spectral codes are the wavelength itself, in 10 nm steps from 360 to 740. K/S codes 800
        /// to 838 and absorbance codes 900 to 938 map an offset n to 360 + 10n nm, so 810 gives K/S
        /// at 460 nm and 938 gives absorbance at 740 nm. Codes such as 365 or 839 throw.
        /// </summary>
        private Tuple<Type_t, Wavelength> TypeFromInt(int id)
        {
            int idmagnitude = Math.Abs(_id);
            if (360 <= idmagnitude && idmagnitude <= 740 && idmagnitude % 10 == 0)
            { // Spectral
                return Tuple.Create(Type_t.Spectral, new Wavelength(idmagnitude));
            }
            if (800 <= idmagnitude && idmagnitude <= 838)
            { // K/S
                var lambda = new Wavelength((idmagnitude - 800) * 10 + 360);
                return Tuple.Create(Type_t.KbyS, lambda);
            }
            if (900 <= idmagnitude && idmagnitude <= 938)
            { // Absorbance
                var lambda = new Wavelength((idmagnitude - 900) * 10 + 360);
                return Tuple.Create(Type_t.Absorbance, lambda);
            }
            throw new WelrevelLogicException($"{id.ToString()} is not valid code.");
        }

        public IListItemDTO ToIListItemDTO()
        {
            // Both DTO methods write the same version-1 record, so FromDTO restores the type and
            // wavelength as they were saved.
            return new SpectralListItemDTO_V1(Id, _isJudgeable, Scope, Type, Wavelength.ToDTO(), DecimalDigit);
        }


        public ISpectralListItemDTO ToDTO()
        {
            return new SpectralListItemDTO_V1(Id, _isJudgeable, Scope, Type, Wavelength.ToDTO(), DecimalDigit);
        }


        /// <summary>
        /// Orders by Id, so negative difference codes sort before plain ones.
        /// </summary>
        public int CompareTo(IListItem other) => Id - other.Id;

        /// <summary>
        /// Two items are equal when their Ids match, whatever their digits or judgeable flag.
        /// </summary>
        public bool Equals(IListItem other) => CompareTo(other) == 0;

        public override int GetHashCode() => Id;

        public CalcParam GetCalcParam(Target target, Sample sample, int sampleIndex)
        {
            // Carries only the Id and an empty parameter array. Target, sample and index are not
            // used.
            return new CalcParam(Id, new double[0]);
        }

        public IListItem DeepClone()
        {
            // This is a member-wise shallow copy, and Wavelength is not cloned separately.
            return (SpectralListItem)MemberwiseClone();
        }

        public void SetDispstrSerialPrint(string dispstr)
        {
            return;
        }

    }
}
