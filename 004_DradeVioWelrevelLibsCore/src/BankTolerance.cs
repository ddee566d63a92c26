/*
 * Holds a map from list items to their tolerances and converts it to and from a versioned transfer
 * object. FromDTO rebuilds the map by pairing keys and values by index and choosing a tolerance
 * type from each value's runtime kind, while ToDTO writes every pair back into a version 1 object.
 * Lookups fall back to a shared null tolerance when an item has no entry. The update methods
 * change the map or its keys after user equations or illuminants are edited. Visitors and equality
 * checks walk the map's entries.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public partial class BankTolerance
    {
        /// <summary>
        /// Shared instance with no entries, returned by Empty on every call.
        /// </summary>
        private static readonly BankTolerance _empty = new BankTolerance(new Dictionary<IListItem, ITolerance>());
        public static BankTolerance Empty => _empty;

        private Dictionary<IListItem, ITolerance> _tolerances;

        #region Constructor
        /// <summary>
        /// An empty bank tolerance.
        /// </summary>
        internal BankTolerance() : this(new Dictionary<IListItem, ITolerance>())
        {
        }

        /// <summary>
        /// The argument must not be null; the assert checks this before the field is set.
        /// </summary>
        internal BankTolerance(IDictionary<IListItem, ITolerance> tolerances)
        {
            WelrevelAssert.Assert(tolerances != null, "tolerances is null");
            _tolerances = tolerances as Dictionary<IListItem, ITolerance>;
        }
        #endregion Constructor

        #region Property
        public Dictionary<IListItem, ITolerance> Tolerances => _tolerances;

        /// <summary>
        /// Builds a new list of the current keys on each call, so later map changes do not alter a
        /// list already returned.
        /// </summary>
        public List<IListItem> GetJudgeItems => _tolerances.Keys.ToList();
        #endregion Property

        #region Method
        #region Modeler
        /// <summary>
        /// A null dto gives null, and any version other than 1 throws NotSupportedException.
        /// </summary>
        public static BankTolerance FromDTO(IBankToleranceDTO dto)
        {
            if (dto == null) return null;
            if (dto.Version != 1) throw new System.NotSupportedException();
            return  FromDTO_V1(dto);
        }
        private static BankTolerance FromDTO_V1(IBankToleranceDTO dto)
        {
            if (!(dto is BankToleranceDTO_V1 v1))
            {
                throw new InvalidReadDataApplicationException(nameof(v1), "");
            }
            var model = new BankTolerance();
            //Make Tolerance
            var toleranceDic = new Dictionary<IListItem, ITolerance>() ;
            // Key i is paired with value i, so both lists are read by the same index.
            for (int i = 0; i < v1.TolerancesKey.Count; i++)
            {
                ITolerance toleranceModel = null;
                var listItemModel = IListItemModelerFromDTO.FromDTO(v1.TolerancesKey[i]);

                // tolerance の判別と作成
                var toleranceDTO = v1.TolerancesValue[i];
                // The first matching interface decides the tolerance type, so a value that matches
                // more than one is built by the earliest branch.
                if (toleranceDTO is INormToleranceDTO)
                {
                    toleranceModel = NormTolerance.FromDTO((INormToleranceDTO)toleranceDTO);
                }
                else if (toleranceDTO is IUpperLowerToleranceDTO)
                {
                    toleranceModel = UpperLowerTolerance.FromDTO((IUpperLowerToleranceDTO)toleranceDTO);
                }
                else if (toleranceDTO is IEllipseToleranceDTO)
                {
                    toleranceModel = EllipseTolerance.FromDTO((IEllipseToleranceDTO)toleranceDTO);
                }
                else if (toleranceDTO is INullToleranceDTO)
                {
                    toleranceModel = NullTolerance.FromDTO((INullToleranceDTO)toleranceDTO);
                }
                else
                {
                    // Unknown kinds are logged and their key is dropped rather than stopping the
                    // whole read.
                    TheLogger.Warning("Unknown Tolerance Detected." + toleranceDTO.ToString());
                    continue;
                }

                // Listに追加
                if (listItemModel != null && toleranceModel != null)
                {
                    // Dictionary.Add throws if two keys convert to equal items, so duplicate keys
                    // fail the read.
                    toleranceDic.Add(listItemModel, toleranceModel);
                }
            }

            return new BankTolerance(toleranceDic);
        }
        /// <summary>
        /// Each key and value is converted by its own ToDTO method, and the pairs are wrapped as
        /// version 1.
        /// </summary>
        public IBankToleranceDTO ToDTO()
        {
            var dics = new Dictionary<IListItemDTO, IToleranceDTO>() ;
            // tolerance と listitem のDTOを作り、bank tolerance のdto を作る
            foreach (var tolerance in _tolerances)
            {
                dics.Add(tolerance.Key.ToIListItemDTO(), tolerance.Value.ToDTO());
            }

            return new BankToleranceDTO_V1(dics);
        }
        #endregion
        #region Find
        public ITolerance TryGetTolerance(IListItem item)
        {
            _tolerances.TryGetValue(item,out var ret);
            // A missing key or a stored null both give the shared null tolerance, so callers never
            // get null.
            return ret ?? NullTolerance.TheInstance;
        }
        #endregion
        #region Update
        public void UpdateUserEquation(UserEquation userEquation)
        {
            // Keys and values are copied first because the map is changed inside the loop. The two
            // copies line up by index, since a Dictionary lists Keys and Values in the same order.
            List<IListItem> keys = _tolerances.Keys.ToList();
            List<ITolerance> values = _tolerances.Values.ToList();
            var newItem = new UserEquationListItem(userEquation);
            for (var i = 0; i < keys.Count; i++)
            {
                if (keys[i] is UserEquationListItem item && item.EquationData.ID == userEquation.ID)
                {
                    var tolerance = values[i];
                    _tolerances.Remove(keys[i]);
                    // Every matching key is replaced by this one shared instance and keeps its old
                    // tolerance. If two keys match, the last match's tolerance is kept.
                    _tolerances[newItem] = tolerance;
                }
            }
        }

        /// <summary>
        /// Only the key objects are changed, not the map, so the entries can be changed while the
        /// loop runs.
        /// </summary>
        public void UpdateUserIlluminant(UserIlluminantCollection userIlluminantCollection)
        {
            foreach (var x in _tolerances)
            {
                if (x.Key is ICalcColorListItem listItem)
                {
                    if (listItem.ObservationConditionItem != null && listItem.ObservationConditionItem.HasUserIlluminant())
                    {
                        // Replaces the item's user illuminant with the collection's entry that has
                        // the same GUID.
                        listItem.ObservationConditionItem.UserIlluminant = userIlluminantCollection.FetchUserIlluminant(listItem.ObservationConditionItem.UserIlluminant.GUID);
                    }
                }
            }
        }
        #endregion Update
        #endregion 

        /// <summary>
        /// Sends every tolerance to the visitor, one at a time in the map's order.
        /// </summary>
        public void Accpet(IToleranceVisitor visitor)
        {
            foreach (var item in _tolerances.Keys)
            {
                _tolerances[item].Dispatch(visitor);
            }
        }

        /// <summary>
        /// other must not be null. Keys are matched by their own equality, so maps of equal size
        /// with different keys give false.
        /// </summary>
        public bool IsSame(BankTolerance other)
        {
            if(Tolerances.Count != other.Tolerances.Count)
            {
                return false;
            }

            foreach (var item in _tolerances.Keys)
            {
                if (!Tolerances.ContainsKey(item) || !other.Tolerances.ContainsKey(item))
                {
                    return false;
                }

                // Each pair of tolerances for a key is compared by that tolerance's own IsSame.
                if (!Tolerances[item].IsSame(other.Tolerances[item]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
