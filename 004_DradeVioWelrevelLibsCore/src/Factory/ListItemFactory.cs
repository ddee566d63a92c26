/*
 * Builds list item objects from ListItemCode values, choosing for each code the item type, scope,
 * judgeability, observation condition and localization keys. Create first looks for a per-code
 * recipe in a static dictionary. If there is none, it runs an ordered chain of Is... predicates
 * and hands the code to the matching Create... helper. The helpers share the key builders, which
 * derive dotted keys from the enum member name, and IsJudgeable, which decides judgeability from
 * explicit lists and then from the sign of the code. All members are static, so the only shared
 * state is the recipe dictionary, read by Create and by the custom delegates.
 */
namespace DradeVio.Welrevel.Libs.Core.Factory
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Has only static members; being abstract, it cannot be instantiated directly.
    /// </summary>
    public abstract class ListItemFactory
    {
        /// <summary>
        /// Per-code recipe stored in the dictionary: the delegate that builds the item, plus the
        /// settings the custom delegates read back while building it.
        /// </summary>
        private class ListItemMaterial
        {
            /// <summary>
            /// Create invokes this with the same code that serves as the dictionary key.
            /// </summary>
            private Func<ListItemCode, IListItem> _createListItemMethod;
            /// <summary>
            /// When true, the custom color delegate replaces the default observer with
            /// FixedInStandardObserver; when false, the stored observer is ignored.
            /// </summary>
            private bool _isFixedInStandardObserver;
            private ObserverEnum _fixedInStandardObserver;
            /// <summary>
            /// Pairs with FixedInStandardIlluminant the same way the observer flag pairs with its
            /// value.
            /// </summary>
            private bool _isFixedInStandardIlluminant;
            private IlluminantEnum _fixedInStandardIlluminant;
            /// <summary>
            /// Passed on as the judgeable flag by the custom spectral, color and physical
            /// delegates; the property delegate does not read it.
            /// </summary>
            private bool _isJudgeable;
            /// <summary>
            /// Read by the custom color and property delegates; the spectral and physical delegates
            /// take no scope.
            /// </summary>
            private ListItemScope _scope;
            /// <summary>
            /// Both constructors start the display strings as empty strings, not null.
            /// </summary>
            private string _dispString;
            private string _dispStringSelected;
            /// <summary>
            /// Private, so outside this class a recipe can only be made through the constructor
            /// that takes the build delegate.
            /// </summary>
            private ListItemMaterial()
            {
                _dispString = string.Empty;
                _dispStringSelected = string.Empty;
            }
            /// <summary>
            /// The delegate is stored as given; a null delegate throws NullReferenceException only
            /// later, when Create invokes it.
            /// </summary>
            public ListItemMaterial(Func<ListItemCode, IListItem> func)
            {
                _dispString = string.Empty;
                _dispStringSelected = string.Empty;
                CreateListItemMethod = func;
            }
            public Func<ListItemCode, IListItem> CreateListItemMethod
            {
                get
                {
                    return _createListItemMethod;
                }
                set
                {
                    _createListItemMethod = value;
                }
            }
            public bool IsFixedInStandardObserver
            {
                get
                {
                    return _isFixedInStandardObserver;
                }
                set
                {
                    _isFixedInStandardObserver = value;
                }
            }
            public ObserverEnum FixedInStandardObserver
            {
                get
                {
                    return _fixedInStandardObserver;
                }
                set
                {
                    _fixedInStandardObserver = value;
                }
            }
            public bool IsFixedInStandardIlluminant
            {
                get
                {
                    return _isFixedInStandardIlluminant;
                }
                set
                {
                    _isFixedInStandardIlluminant = value;
                }
            }
            public IlluminantEnum FixedInStandardIlluminant
            {
                get
                {
                    return _fixedInStandardIlluminant;
                }
                set
                {
                    _fixedInStandardIlluminant = value;
                }
            }
            public bool IsJudgeable
            {
                get
                {
                    return _isJudgeable;
                }
                set
                {
                    _isJudgeable = value;
                }
            }
            public ListItemScope Scope
            {
                get
                {
                    return _scope;
                }
                set
                {
                    _scope = value;
                }
            }
            public string DispString
            {
                get
                {
                    return _dispString;
                }
                set
                {
                    _dispString = value;
                }
            }
            public string DispStringSelected
            {
                get
                {
                    return _dispStringSelected;
                }
                set
                {
                    _dispStringSelected = value;
                }
            }
        }
        /// <summary>
        /// An entry here overrides every predicate in Create. A registered code is therefore built
        /// by its recipe even if it would otherwise match, say, IsColorListItem. The dictionary is
        /// static and shared by all callers.
        /// </summary>
        private static readonly IDictionary<ListItemCode, ListItemMaterial> _listItemMaterials = new Dictionary<ListItemCode, ListItemMaterial>();
        /// <summary>
        /// Custom spectral builder. It looks up the recipe for the same code and passes the
        /// recipe's judgeable flag, with 2 as the third argument, as CreateSpectralListItem does.
        /// Precondition: the code must have a recipe, otherwise li stays null and reading
        /// IsJudgeable throws NullReferenceException.
        /// </summary>
        private static readonly Func<ListItemCode, IListItem> _createCustomSpectralListItem = listItemCode =>
        {
            ListItemMaterial li;
            _listItemMaterials.TryGetValue(listItemCode, out li);
            return new SpectralListItem(listItemCode, li.IsJudgeable, 0x2);
        };
        /// <summary>
        /// Custom color builder. It starts from DefaultObservationConditionItem and overrides
        /// observer and illuminant only where the recipe marks them fixed; for example, a fixed
        /// Deg2 observer gives Deg2 while the illuminant keeps its default. Compared with
        /// CreateColorListItem, it passes 2 in the decimal-digit position, null for the available
        /// parameters and an empty serial-print key. It never uses NoObservationConditionItem.
        /// </summary>
        private static readonly Func<ListItemCode, IListItem> _createCustomColorListItem = listItemCode =>
        {
            ListItemMaterial li;
            _listItemMaterials.TryGetValue(listItemCode, out li);
            ObservationConditionItem observationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            if (li.IsFixedInStandardObserver)
            {
                observationConditionItem.Observer = li.FixedInStandardObserver;
            }
            if (li.IsFixedInStandardIlluminant)
            {
                observationConditionItem.Illuminant = li.FixedInStandardIlluminant;
            }
            return new ColorListItem((int)listItemCode, observationConditionItem, li.IsJudgeable, li.Scope, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), 0x2, null, "");
        };
        /// <summary>
        /// Custom physical builder: same arguments as CreatePhysicalListItem, except that the
        /// judgeable flag comes from the recipe instead of IsJudgeable.
        /// </summary>
        private static readonly Func<ListItemCode, IListItem> _createCustomPhysicalListItem = listItemCode =>
        {
            ListItemMaterial li;
            _listItemMaterials.TryGetValue(listItemCode, out li);
            return new PhysicalListItem(listItemCode, li.IsJudgeable, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GetDefaultDecimalDigit(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        };
        /// <summary>
        /// Custom property builder: the scope comes from the recipe, so unlike
        /// CreatePropertyListItem it does not consult GetPropertyListItemScope.
        /// </summary>
        private static readonly Func<ListItemCode, IListItem> _createCustomPropertyListItem = listItemCode =>
        {
            ListItemMaterial li;
            _listItemMaterials.TryGetValue(listItemCode, out li);
            return new PropertyListItem(listItemCode, li.Scope, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        };
        /// <summary>
        /// Returns a new item for the code. Throws NotImplementedException when neither a recipe
        /// nor any predicate matches. The predicates run in the order below and the first match
        /// wins, so moving a branch changes which type some codes get. For example,
        /// IsPropertyListItem runs before every other predicate, so any code with magnitude 9000 or
        /// more that is not on its exclusion list becomes a property item whatever later predicates
        /// would say.
        /// </summary>
        public static IListItem Create(ListItemCode listItemCode)
        {
            IListItem listItem = null;

            ListItemMaterial li;
            // A registered recipe takes precedence over all type predicates.
            if (_listItemMaterials.TryGetValue(listItemCode, out li))
            {
                listItem = li.CreateListItemMethod(listItemCode);
            }
            else if (IsPropertyListItem(listItemCode))
            {
                // Property items are tried first; a property code left out of
                // GetPropertyListItemScope's lists makes this call throw
                // InvalidOperationException.
                listItem = CreatePropertyListItem(listItemCode);
            }
            else if (IsSpectralListItem(listItemCode))
            {
                listItem = CreateSpectralListItem(listItemCode);
            }
            else if (IsJudgeListItem(listItemCode))
            {
                listItem = CreateJudgeListItem(listItemCode);
            }
            else if (IsGroupTraitListItem(listItemCode))
            {
                listItem = CreateGroupTraitListItem(listItemCode);
            }
            else if (IsPhysicalListItem(listItemCode))
            {
                listItem = CreatePhysicalListItem(listItemCode);
            }
            else if (IsUserDefInfoListItem(listItemCode))
            {
                listItem = CreateuserDefInfoListItem();
            }
            else if (IsDataTagListItem(listItemCode))
            {
                listItem = CreateDataTagListItem();
            }
            else if (IsTergetNameListItem(listItemCode))
            {
                listItem = CreateTargetNameListItem();
            }
            else if (IsColorObservationConditionListItem(listItemCode))
            {
                listItem = CreateColorObservationConditionListItem();
            }
            else if (IsUserEquationListItem(listItemCode))
            {
                listItem = CreateUserEquationListItem();
            }
            else if (IsAutoAdjustListItem(listItemCode))
            {
                listItem = CreateAutoAdjustListItem();
            }
            else if (IsKsListItem(listItemCode))
            {
                // KS and signal color codes are tested before IsColorListItem, so any of them that
                // also fall in the color range still get their specific type.
                listItem = CreateKsListItem(listItemCode);
            }
            else if (IsSignalColorListItem(listItemCode))
            {
                listItem = CreateSignalColorListItem(listItemCode);
            }
            else if (IsMultiConditionColorListItem(listItemCode))
            {
                // The code with magnitude 2100 is excluded from IsColorListItem and is handled
                // here.
                listItem = CreateMultiConditionColorListItem(listItemCode);
            }
            else if (IsColorListItem(listItemCode))
            {
                // Last predicate: magnitudes 1001 to 8999 except 2100 that no earlier branch
                // claimed.
                listItem = CreateColorListItem(listItemCode);
            }
            else
            {
                // Reached when no branch matches; an unrecognised code raises an exception instead
                // of producing an item.
                throw new NotImplementedException();
            }
            return listItem;
        }
        /// <summary>
        /// Builds the base localization key from the enum member name, upper-cased with the
        /// invariant culture. Example: ListItemCode.Gloss_8deg gives
        /// "QcEnums.ListItemCode.GLOSS_8DEG".
        /// </summary>
        public static string GenerateDispStringFromIDSString(ListItemCode listItemCode)
        {
            List<string> strList = new List<string>();
            // Enum.GetName returns null for a value that has no named member; that case is turned
            // into an empty result below.
            string name = Enum.GetName(typeof(ListItemCode), listItemCode);
            if ((name == null) || (name == string.Empty))
            {
                // The Selected and SerialPrint builders test for this empty result and return
                // empty too, so an unnamed code gets no key of any kind.
                return string.Empty;
            }
            strList.Add("QcEnums");
            strList.Add("ListItemCode");
            strList.Add(name.ToUpperInvariant());
            return string.Join(".", strList);
        }
        /// <summary>
        /// Appends ".Selected" to the base key, e.g. "QcEnums.ListItemCode.GLOSS_8DEG.Selected";
        /// returns empty when there is no base key.
        /// </summary>
        public static string GenerateDispStringSelectedFromIDSString(ListItemCode listItemCode)
        {
            List<string> strList = new List<string>();
            string baseKey = GenerateDispStringFromIDSString(listItemCode);
            if ((baseKey == null) || (baseKey == string.Empty))
            {
                return string.Empty;
            }
            strList.Add(baseKey);
            strList.Add("Selected");
            return string.Join(".", strList);
        }
        /// <summary>
        /// Appends ".SerialPrint" to the base key, e.g.
        /// "QcEnums.ListItemCode.GLOSS_8DEG.SerialPrint"; returns empty when there is no base key.
        /// </summary>
        public static string GenerateDispStringSerialPrintFromIDSString(ListItemCode listItemCode)
        {
            List<string> strList = new List<string>();
            string baseKey = GenerateDispStringFromIDSString(listItemCode);
            if ((baseKey == null) || (baseKey == string.Empty))
            {
                return string.Empty;
            }
            strList.Add(baseKey);
            strList.Add("SerialPrint");
            return string.Join(".", strList);
        }
        /// <summary>
        /// Delegates to DecimalDigitFactory, so every built-in helper here takes its default digits
        /// per code from the same source.
        /// </summary>
        public static int GetDefaultDecimalDigit(ListItemCode listItemCode)
        {
            return DecimalDigitFactory.CreateDefaultDecimalDigit(listItemCode);
        }
        /// <summary>
        /// Builds a color item for Pseudo_Color, then overwrites its observer and illuminant; these
        /// default to Deg2 and D65 when the caller passes none. The values are written into
        /// whichever ObservationConditionItem CreateColorListItem attached, so the code's
        /// observation-condition choice decides which object receives them.
        /// </summary>
        public static ColorListItem CreateDisplayedPseudoColorItem(ObserverEnum observer = ObserverEnum.Deg2, IlluminantEnum illuminant = IlluminantEnum.D65)
        {
            ColorListItem colorListItem = CreateColorListItem(ListItemCode.Pseudo_Color);
            colorListItem.ObservationConditionItem.Observer = observer;
            colorListItem.ObservationConditionItem.Illuminant = illuminant;
            return colorListItem;
        }
        /// <summary>
        /// Builds a color item whose scope, observation condition, judgeability, keys, default
        /// digits and default available parameters are all derived from the code.
        /// </summary>
        private static ColorListItem CreateColorListItem(ListItemCode listItemCode)
        {
            // Default scope is EachBank; only the ten gloss, opacity and haze codes tested below
            // switch to Data.
            ListItemScope eachBank = ListItemScope.EachBank;
            if (((((listItemCode == ListItemCode.Gloss_8deg) || (listItemCode == ListItemCode.Diff_Gloss_8deg)) || ((listItemCode == ListItemCode.Diff_Opacity_TAPPI_T452_89) || (listItemCode == ListItemCode.Opacity_TAPPI_T452_89))) || (((listItemCode == ListItemCode.Diff_Opacity_ISO_2471) || ((listItemCode == ListItemCode.Opacity_ISO_2471) || (listItemCode == ListItemCode.Haze_ASTM_D1003_97_C))) || ((listItemCode == ListItemCode.Diff_Haze_ASTM_D1003_97_C) || (listItemCode == ListItemCode.Haze_ASTM_D1003_97_A)))) || (listItemCode == ListItemCode.Diff_Haze_ASTM_D1003_97_A))
            {
                eachBank = ListItemScope.Data;
            }
            ObservationConditionItem observationConditionItem;
            // Codes exempted in IsNecessaryObservationConditionItem get
            // NoObservationConditionItem.DefaultNoObservationConditionItem instead of the standard
            // default condition.
            if (IsNecessaryObservationConditionItem(listItemCode))
            {
                observationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            }
            else
            {
                observationConditionItem = NoObservationConditionItem.DefaultNoObservationConditionItem;
            }
            return new ColorListItem((int)listItemCode, observationConditionItem, IsJudgeable(listItemCode), eachBank, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GetDefaultDecimalDigit(listItemCode), CalcColorParameterCollection.CreateDefaultAvailableParameters(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }
        /// <summary>
        /// Returns false for the listed codes and true for every other code. The switch is on the
        /// integer value, which lets raw literals and named members share one case list.
        /// </summary>
        private static bool IsNecessaryObservationConditionItem(ListItemCode listItemCode)
        {
            bool isNecessaryObservationConditionItem = true;
            switch ((int)listItemCode)
            {
                case (int)ListItemCode.KS_Strength_Max_Abs_Wl:
                case (int)ListItemCode.KS_Strength_User:
                case -4104:
                case -4103:
                case -3043:
                case -3042:
                case -3041:
                case -3033:
                case -3032:
                case -3031:
                case -2802:
                case -2801:
                case 2801:
                case 2802:
                case 3031:
                case 3032:
                case 3033:
                case 3041:
                case 3042:
                case 3043:
                    isNecessaryObservationConditionItem = false;
                    break;

                default:
                    isNecessaryObservationConditionItem = true;
                    break;
            }
            return isNecessaryObservationConditionItem;
        }
        /// <summary>
        /// Uses DefaultObservationConditionItem for both conditions and a fixed EachBank scope, and
        /// passes no available-parameter collection.
        /// </summary>
        private static MultiConditionColorListItem CreateMultiConditionColorListItem(ListItemCode listItemCode)
        {
            return new MultiConditionColorListItem((int)listItemCode, ObservationConditionItem.DefaultObservationConditionItem, ObservationConditionItem.DefaultObservationConditionItem, IsJudgeable(listItemCode), ListItemScope.EachBank, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GetDefaultDecimalDigit(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }
        /// <summary>
        /// Passes 2 as the third argument, as the custom spectral delegate does.
        /// </summary>
        private static SpectralListItem CreateSpectralListItem(ListItemCode listItemCode)
        {
            return new SpectralListItem(listItemCode, IsJudgeable(listItemCode), 2);
        }
        /// <summary>
        /// Create reaches this only for GU60 and Diff_DGU60 that no recipe or earlier branch
        /// claimed.
        /// </summary>
        private static PhysicalListItem CreatePhysicalListItem(ListItemCode listItemCode)
        {
            return new PhysicalListItem(listItemCode, IsJudgeable(listItemCode), GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GetDefaultDecimalDigit(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }
        /// <summary>
        /// The scope comes from GetPropertyListItemScope, which throws for property codes in
        /// neither of its lists.
        /// </summary>
        private static PropertyListItem CreatePropertyListItem(ListItemCode listItemCode)
        {
            return new PropertyListItem(listItemCode, GetPropertyListItemScope(listItemCode), GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }
        /// <summary>
        /// Builds an item with no user-defined info attached; the argument is null.
        /// </summary>
        private static UserDefInfoListItem CreateuserDefInfoListItem()
        {
            return new UserDefInfoListItem(null);
        }
        private static DataTagListItem CreateDataTagListItem()
        {
            return new DataTagListItem();
        }
        /// <summary>
        /// The cast tells the compiler which constructor overload receives the null argument.
        /// </summary>
        private static UserEquationListItem CreateUserEquationListItem()
        {
            return new UserEquationListItem((UserEquation)null);
        }
        /// <summary>
        /// Auto-adjust items always start with the default observation condition.
        /// </summary>
        private static AutoAdjustListItem CreateAutoAdjustListItem()
        {
            return new AutoAdjustListItem(ObservationConditionItem.DefaultObservationConditionItem);
        }
        /// <summary>
        /// Uses the same observation-condition rule as CreateColorListItem, plus EachBank scope and
        /// Wavelength(0). For example, KS_Strength_Max_Abs_Wl and KS_Strength_User are named in the
        /// exemption list, so both get NoObservationConditionItem.
        /// </summary>
        private static KsListItem CreateKsListItem(ListItemCode listItemCode)
        {
            ObservationConditionItem observationConditionItem;
            if (IsNecessaryObservationConditionItem(listItemCode))
            {
                observationConditionItem = ObservationConditionItem.DefaultObservationConditionItem;
            }
            else
            {
                observationConditionItem = NoObservationConditionItem.DefaultNoObservationConditionItem;
            }
            return new KsListItem((int)listItemCode, IsJudgeable(listItemCode), ListItemScope.EachBank, new Wavelength(0), GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GetDefaultDecimalDigit(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode), observationConditionItem, CalcColorParameterCollection.CreateDefaultAvailableParameters(listItemCode));
        }
        private static SignalColorListItem CreateSignalColorListItem(ListItemCode listItemCode)
        {
            return new SignalColorListItem(listItemCode);
        }
        private static TargetNameListItem CreateTargetNameListItem()
        {
            return new TargetNameListItem();
        }
        private static ColorObservationConditionListItem CreateColorObservationConditionListItem()
        {
            return new ColorObservationConditionListItem();
        }
        /// <summary>
        /// Judge items default to Data scope; only BankJudgement is per bank.
        /// </summary>
        private static JudgeListItem CreateJudgeListItem(ListItemCode listItemCode)
        {
            ListItemScope dataScope = ListItemScope.Data;
            if (listItemCode == ListItemCode.BankJudgement)
            {
                dataScope = ListItemScope.EachBank;
            }
            return new JudgeListItem(listItemCode, dataScope, GenerateDispStringFromIDSString(listItemCode), GenerateDispStringSelectedFromIDSString(listItemCode), GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }
        /// <summary>
        /// The code is not passed on; every group trait item is built the same way.
        /// </summary>
        private static GroupTraitListItem CreateGroupTraitListItem(ListItemCode listItemCode)
        {
            return new GroupTraitListItem();
        }
        /// <summary>
        /// Tests the magnitude, so a code and its negation are classified alike: both 1500 and
        /// -1500 pass, while 2100, -2100 and 9000 fail.
        /// </summary>
        private static bool IsColorListItem(ListItemCode listItemCode)
        {
            // Math.Abs throws OverflowException for int.MinValue.
            int magnitude = Math.Abs((int)listItemCode);
            return ((magnitude >= 0x3e9) && (magnitude < 0x2328)) && (magnitude != 0x834);
        }
        /// <summary>
        /// Matches both 2100 and -2100.
        /// </summary>
        private static bool IsMultiConditionColorListItem(ListItemCode listItemCode)
        {
            return Math.Abs((int)listItemCode) == 0x834;
        }
        /// <summary>
        /// Leaves the range test to SpectralListItem itself.
        /// </summary>
        private static bool IsSpectralListItem(ListItemCode listItemCode)
        {
            return SpectralListItem.IsSpectralListItem((int)listItemCode);
        }
        /// <summary>
        /// Only these two codes count as physical.
        /// </summary>
        private static bool IsPhysicalListItem(ListItemCode listItemCode)
        {
            if ((listItemCode == ListItemCode.Diff_DGU60) || (listItemCode == ListItemCode.GU60))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Five codes count as judgement codes, including BankJudgement, which CreateJudgeListItem
        /// treats differently.
        /// </summary>
        private static bool IsJudgeListItem(ListItemCode listItemCode)
        {
            return ((listItemCode == ListItemCode.Judgement) || (listItemCode == ListItemCode.BankJudgement) || (listItemCode == ListItemCode.VisualJudgement) || ((listItemCode == ListItemCode.VisualJudgement2) || (listItemCode == ListItemCode.VisualJudgement3)));
        }
        private static bool IsGroupTraitListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.GroupTraits == listItemCode);
        }
        private static bool IsUserDefInfoListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.UserDefInfo == listItemCode);
        }
        private static bool IsDataTagListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.DataTag == listItemCode);
        }
        private static bool IsTergetNameListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.TargetName == listItemCode);
        }
        private static bool IsColorObservationConditionListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.ColorObservationCondition == listItemCode);
        }
        private static bool IsUserEquationListItem(ListItemCode listItemCode)
        {
            // Compares underlying values, so any code whose value lies between UserEquation1 and
            // UserEquation8 inclusive counts, named or not.
            return ((listItemCode >= ListItemCode.UserEquation1) && (listItemCode <= ListItemCode.UserEquation8));
        }
        private static bool IsAutoAdjustListItem(ListItemCode listItemCode)
        {
            return (ListItemCode.Auto_Adjust == listItemCode);
        }
        /// <summary>
        /// Sixteen named KS codes; any other code returns false.
        /// </summary>
        private static bool IsKsListItem(ListItemCode listItemCode)
        {
            switch (listItemCode)
            {
                case ListItemCode.KS_Strength_Max_Abs_Wl:
                case ListItemCode.KS_Strength_Apparent:
                case ListItemCode.KS_Strength_User:
                case ListItemCode.KS_Strength_Max_Abs:
                case ListItemCode.KS_Strength_E_2_C:
                case ListItemCode.KS_Strength_E_10_D65:
                case ListItemCode.KS_Strength_Diff_L_2_C:
                case ListItemCode.KS_Strength_Diff_L_10_D65:
                case ListItemCode.KS_Strength_Diff_H_2_C:
                case ListItemCode.KS_Strength_Diff_H_10_D65:
                case ListItemCode.KS_Strength_Diff_C_2_C:
                case ListItemCode.KS_Strength_Diff_C_10_D65:
                case ListItemCode.KS_Strength_Diff_b_2_C:
                case ListItemCode.KS_Strength_Diff_b_10_D65:
                case ListItemCode.KS_Strength_Diff_a_2_C:
                case ListItemCode.KS_Strength_Diff_a_10_D65:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Ten signal color indices; any other code returns false.
        /// </summary>
        private static bool IsSignalColorListItem(ListItemCode listItemCode)
        {
            switch (listItemCode)
            {
                case ListItemCode.SignalColorIndex1:
                case ListItemCode.SignalColorIndex2:
                case ListItemCode.SignalColorIndex3:
                case ListItemCode.SignalColorIndex4:
                case ListItemCode.SignalColorIndex5:
                case ListItemCode.SignalColorIndex6:
                case ListItemCode.SignalColorIndex7:
                case ListItemCode.SignalColorIndex8:
                case ListItemCode.SignalColorIndex9:
                case ListItemCode.SignalColorIndex10:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// A code counts as property when its magnitude is at least 9000 and it is none of the
        /// eight codes excluded below.
        /// </summary>
        private static bool IsPropertyListItem(ListItemCode listItemCode)
        {
            // Magnitudes below 9000, such as 8999 or -8999, are never property codes.
            if (Math.Abs((int)listItemCode) < 0x2328)
            {
                return false;
            }
            if (((((ListItemCode.Judgement != listItemCode) && (ListItemCode.GroupTraits != listItemCode)) && ((ListItemCode.BankJudgement != listItemCode) && (ListItemCode.VisualJudgement != listItemCode))) && (((ListItemCode.UserDefInfo != listItemCode) && (ListItemCode.DataTag != listItemCode)) && (ListItemCode.TargetName != listItemCode))) && (ListItemCode.ColorObservationCondition != listItemCode))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Maps the first list to EachBank and the second to Data. Any other code throws
        /// InvalidOperationException, so adding a property code needs an entry here as well.
        /// </summary>
        private static ListItemScope GetPropertyListItemScope(ListItemCode listItemCode)
        {
            if ((listItemCode == ListItemCode.Attribute) || (listItemCode == ListItemCode.MeasurementDate) || (listItemCode == ListItemCode.MeasurementType) || (listItemCode == ListItemCode.Geometry) || (listItemCode == ListItemCode.SpecularComponent) || (listItemCode == ListItemCode.UvSettings) || (listItemCode == ListItemCode.OpacityBacking) || (listItemCode == ListItemCode.HazeBacking) || (listItemCode == ListItemCode.IllminantArea) || (listItemCode == ListItemCode.WhiteCalibrationPlateID) || (listItemCode == ListItemCode.UserCalibrationPlateID) || (listItemCode == ListItemCode.GlossCalibrationPlateID) || (listItemCode == ListItemCode.GlossCalibratedDate) || (listItemCode == ListItemCode.CalibratedDate) || (listItemCode == ListItemCode.WhiteCalibratedDate) || (listItemCode == ListItemCode.UserCalibratedDate) || (listItemCode == ListItemCode.SampleTemperature) || (listItemCode == ListItemCode.InstrumentTemperature) || (listItemCode == ListItemCode.MeasurementMethod) || (listItemCode == ListItemCode.MaskDetection) || (listItemCode == ListItemCode.UvLightIntensity) || (listItemCode == ListItemCode.EnvironmentTemperature) || (listItemCode == ListItemCode.EnvironmentHumidity))
            {
                return ListItemScope.EachBank;
            }
            if ((listItemCode == ListItemCode.DataName) || (listItemCode == ListItemCode.CreatedBy) || (listItemCode == ListItemCode.CreatedDate) || (listItemCode == ListItemCode.DataComment) || (listItemCode == ListItemCode.MeasurementMode) || (listItemCode == ListItemCode.MeasurementArea) || (listItemCode == ListItemCode.InstrumentName) || (listItemCode == ListItemCode.DeviceVariation) || (listItemCode == ListItemCode.SerialNumber) || (listItemCode == ListItemCode.FirmwareVersion) || (listItemCode == ListItemCode.DataNumber) || (listItemCode == ListItemCode.InspectionDate) || (listItemCode == ListItemCode.InspectionResult) || (listItemCode == ListItemCode.DeviceEnvironmentTemperature) || (listItemCode == ListItemCode.DeviceEnvironmentHumidity))
            {
                return ListItemScope.Data;
            }
            throw new InvalidOperationException("プロパティListItemのScopeを決定できません");
        }
        /// <summary>
        /// Applies three steps: an explicit false list, then an explicit true list, then the sign
        /// of the code. An unlisted negative code is judgeable and an unlisted positive or zero
        /// code is not.
        /// </summary>
        private static bool IsJudgeable(ListItemCode listItemCode)
        {
            switch (listItemCode)
            {
                // These codes are never judgeable, whatever their sign.
                case ListItemCode.NC_Grade_2_C:
                case ListItemCode.NC_Grade_10_D65:
                case ListItemCode.Ns_Grade_2_C:
                case ListItemCode.Ns_Grade_10_D65:
                case ListItemCode.ShadeSorting555:
                case ListItemCode.Diff_GreyScale_Rating:
                case ListItemCode.Diff_GreyScale_Rating_2_D65:
                case ListItemCode.Diff_StainTest_Rating_2_C:
                case ListItemCode.Diff_StainTest_Rating_10_D65:
                case ListItemCode.Diff_ColorAssessment_Lightness:
                case ListItemCode.Diff_ColorAssessment_Saturation:
                case ListItemCode.Diff_ColorAssessment_Hue:
                case ListItemCode.Diff_ColorAssessment_AStarEvaluation:
                case ListItemCode.Diff_ColorAssessment_BStarEvaluation:
                case ListItemCode.KS_Strength_Max_Abs_Wl:
                    return false;
                // These codes are always judgeable, whatever their sign.
                case ListItemCode.MI_DIN:
                case ListItemCode.UserEquation1:
                case ListItemCode.UserEquation2:
                case ListItemCode.UserEquation3:
                case ListItemCode.UserEquation4:
                case ListItemCode.UserEquation5:
                case ListItemCode.UserEquation6:
                case ListItemCode.UserEquation7:
                case ListItemCode.UserEquation8:
                    return true;
            }
            // Example: an unlisted -1500 gives true, while 1500 or 0 gives false.
            return (((int)listItemCode) < 0);
        }
    }
}
