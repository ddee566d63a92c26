/*
 * Turns a user-written equation into a UserEquation. Each bracketed token such as
 * [Abc(0.5){10/D65}<full>] is parsed into an item name, optional parameters, up to two
 * observer/illuminant conditions and an optional trait, checked against the item's settings, and
 * replaced by a numbered placeholder. SetUserEquationItem must run first and succeed. It calls
 * ValidateEquation, which rewrites the tokens through ValidateColorValue and RegisterColorItem,
 * then test-evaluates the rewritten text with every placeholder set to 1. Build or BuildForModify
 * then packages the stored text with the placeholder map and the user illuminants collected during
 * validation. Checks that span tokens (one observer, at most three illuminants, one trait
 * property) rely on builder fields that gather state as tokens are registered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class UserEquationBuilder
    {
        /// <summary>
        /// Item codes that a token may not resolve to; RegisterColorItem throws CQC11289 when the
        /// resolved item's Id, cast to ListItemCode, is in this list.
        /// </summary>
        readonly ReadOnlyCollection<ListItemCode> _userEquationProhibitList;
        /// <summary>
        /// Illuminant enum names that FormatIlluminantName rewrites, spaces for underscores, before
        /// they become keys of _illuminantStringConverter.
        /// </summary>
        readonly ReadOnlyCollection<string> _userEquationLEDIlluminantList;

        /// <summary>
        /// The item being validated; it is set back to null when validation throws either of the
        /// two exception types caught in SetUserEquationItem, so Build's assertion fails instead of
        /// using a rejected item.
        /// </summary>
        UserEquationSettingItem _item;
        /// <summary>
        /// Placeholder name (such as "_0_") to the parsed item content; it supplies the calculator
        /// parameter names for the test evaluation and is the map handed to UserEquation.
        /// </summary>
        Dictionary<string, ListItemContent> _colorValueList;
        /// <summary>
        /// Every non-empty trait accepted so far; ValidateGroupTrait compares only against the
        /// property ID of its first entry.
        /// </summary>
        List<GroupTrait> _groupTraitList;
        /// <summary>
        /// Observer fixed by the first condition validated while this equals ObserverEnum.Unknown;
        /// the constructor never assigns it, so it starts at the enum's default value.
        /// </summary>
        ObserverEnum _currentObserver;
        /// <summary>
        /// Distinct illuminants seen in conditions, with USER standing for all user illuminants;
        /// GetIlluminantCount expands USER through _usedUserIlluminantList.
        /// </summary>
        List<IlluminantEnum> _illuminantList;
        /// <summary>
        /// ユーザー定義式に使用しているユーザー定義イルミナント(重複なし)
        /// </summary>
        Dictionary<string, Guid> _usedUserIlluminantList;
        /// <summary>
        /// イルミナントの文字列表現変換用辞書
        /// </summary>
        Dictionary<string, IlluminantEnum> _illuminantStringConverter;
        /// <summary>
        /// 光沢のプロパティパターンの文字列表現変換用辞書
        /// </summary>
        Dictionary<string, GroupTrait> _groupTraitConverter;

        /// <summary>
        /// Equation text in placeholder form as returned by the calculator, stored only after a
        /// successful test evaluation.
        /// </summary>
        string _equation;
        IUserEquationCalculator _calculator;
        /// <summary>
        /// May be null; IsUserIlluminant then reports that no user illuminant exists.
        /// </summary>
        UserIlluminantCollection _userIllminantCollection;
        /// <summary>
        /// Sets up the fixed lists and the string converters; no equation is parsed until
        /// SetUserEquationItem is called.
        /// </summary>
        public UserEquationBuilder(IUserEquationCalculator calculator, UserIlluminantCollection illCollection)
        {
            _userEquationProhibitList = new ReadOnlyCollection<ListItemCode>(new List<ListItemCode>()
            {
                ListItemCode.FF,
                ListItemCode.Diff_FF,
                ListItemCode.Diff_ColorAssessment_Lightness,
                ListItemCode.Diff_ColorAssessment_Saturation,
                ListItemCode.Diff_ColorAssessment_Hue,
                ListItemCode.Diff_ColorAssessment_AStarEvaluation,
                ListItemCode.Diff_ColorAssessment_BStarEvaluation,
                ListItemCode.Auto_Adjust,
                ListItemCode.Munsell_C_Hue,
                ListItemCode.Munsell_D65_Hue,
                ListItemCode.Opacity_ISO_2471,
                ListItemCode.Opacity_TAPPI_T452_89,
                ListItemCode.Diff_Opacity_ISO_2471,
                ListItemCode.Diff_Opacity_TAPPI_T452_89,
                ListItemCode.Haze_ASTM_D1003_97_A,
                ListItemCode.Haze_ASTM_D1003_97_C,
                ListItemCode.Diff_Haze_ASTM_D1003_97_A,
                ListItemCode.Diff_Haze_ASTM_D1003_97_C,
                ListItemCode.Gardner,
                ListItemCode.Hazen_APHA,
                ListItemCode.Iodine_Color_Number,
                ListItemCode.Ph_EU_AUTO,
                ListItemCode.Ph_EU_B,
                ListItemCode.Ph_EU_BY,
                ListItemCode.Ph_EU_GY,
                ListItemCode.Ph_EU_R,
                ListItemCode.Ph_EU_Y,
                ListItemCode.Dominant_Wavelength,
                ListItemCode.US_Pharmacopeia,
                ListItemCode.Excitation_Purity,
                ListItemCode.SignalColorIndex1,
                ListItemCode.SignalColorIndex2,
                ListItemCode.SignalColorIndex3,
                ListItemCode.SignalColorIndex4,
                ListItemCode.SignalColorIndex5,
                ListItemCode.SignalColorIndex6,
                ListItemCode.SignalColorIndex7,
                ListItemCode.SignalColorIndex8,
                ListItemCode.SignalColorIndex9,
                ListItemCode.SignalColorIndex10,
                ListItemCode.Diff_StainTest_Rating_2_C,
                ListItemCode.Diff_StainTest_Rating_10_D65,
                ListItemCode.Diff_GreyScale_Rating,
                ListItemCode.Diff_GreyScale_Rating_2_D65,
                ListItemCode.KS_Strength_Max_Abs_Wl,
                ListItemCode.NC_Grade_2_C,
                ListItemCode.NC_Grade_10_D65,
                ListItemCode.Ns_Grade_2_C,
                ListItemCode.Ns_Grade_10_D65,
                ListItemCode.ShadeSorting555,
                ListItemCode.Pseudo_Color
            });

            _userEquationLEDIlluminantList = new ReadOnlyCollection<string>(new List<string>()
            {
                "USER_LED_B4",
                "USER_LED_B5",
                "USER_LED_BH",
                "USER_LED_R",
                "USER_LED_G",
                "USER_LED_B",
                "USER_LED_V",
                "USER_LED_VHG",
                "UV"

            })
            ;

            _item = null;
            // Without a calculator passed in, an NcalcUserEquationCalculator performs the test
            // evaluation in ValidateMathematicLogic.
            _calculator = calculator ?? new NcalcUserEquationCalculator();
            _illuminantList = new List<IlluminantEnum>();
            _colorValueList = new Dictionary<string, ListItemContent>();
            _groupTraitList = new List<GroupTrait>();
            _usedUserIlluminantList = new Dictionary<string, Guid>();

            _userIllminantCollection = illCollection;

            // Must run after _userEquationLEDIlluminantList is assigned, because
            // FormatIlluminantName reads that list while the illuminant converter is built.
            LoadConverter();
        }

        /// <summary>
        /// Validates the item's equation and keeps it for the build methods; returning this allows
        /// a chain such as SetUserEquationItem(item).Build().
        /// </summary>
        public UserEquationBuilder SetUserEquationItem(UserEquationSettingItem item)
        {
            try
            {
                _item = item;
                // Parsing also fills _colorValueList, the illuminant and observer state and the
                // trait list that the build methods and later checks rely on.
                ValidateEquation(_item.Equation);
            }
            catch (WelrevelOverIllObsNumberException)
            {
                // Clearing the item makes a later Build or BuildForModify fail its first
                // assertion; the bare throw rethrows the same exception with its stack trace kept.
                _item = null;
                throw;
            }
            catch (WelrevelInvalidUserEquationException)
            {
                _item = null;
                throw;
            }

            return this;
        }

        /// <summary>
        /// Creates a new UserEquation from the validated text, the item's name and comment, and the
        /// builder's placeholder and user-illuminant dictionaries.
        /// </summary>
        public UserEquation Build()
        {
            WelrevelAssert.Assert(_item != null);
            WelrevelAssert.Assert(_equation != String.Empty);

            UserEquation eq = new UserEquation(_equation,
                                               _item.DataName,
                                               _item.Comment,
                                               _colorValueList,
                                               _usedUserIlluminantList,
                                               false
                                              );
            // Reset only after the UserEquation has been created, so an exception from its
            // constructor leaves HasChanged as it was.
            _item.HasChanged = false;
            return eq;
        }

        /// <summary>
        /// Same as Build but for editing an existing equation: the ID and the IsUsedInDocument flag
        /// come from _item.OriginalData, which must therefore be non-null.
        /// </summary>
        public UserEquation BuildForModify()
        {
            WelrevelAssert.Assert(_item != null);
            WelrevelAssert.Assert(_equation != String.Empty);

            UserEquation eq = new UserEquation(_item.OriginalData.ID,
                                               _equation,
                                               _item.DataName,
                                               _item.Comment,
                                               _colorValueList,
                                               _usedUserIlluminantList,
                                               _item.OriginalData.IsUsedInDocument,
                                               false
                                              );
            _item.HasChanged = false;
            return eq;
        }

        /// <summary>
        /// Order matters: ValidateColorValue rewrites the local copy through ref, so the tokens are
        /// already placeholders when the calculator sees the text.
        /// </summary>
        private void ValidateEquation(string equation)
        {
            ValidateColorValue(ref equation);
            ValidateMathematicLogic(equation);
        }

        /// <summary>
        /// Checks that the placeholder equation is an evaluable expression by running it once with
        /// every placeholder valued 1, and on success stores it in _equation.
        /// </summary>
        private void ValidateMathematicLogic(string equation)
        {
            // Null, empty or whitespace-only text, e.g. "  ", is rejected with CQC11149 before the
            // calculator is touched.
            if (String.IsNullOrEmpty(equation) || String.IsNullOrWhiteSpace(equation))
            {
                throw new WelrevelInvalidUserEquationException("CQC11149", string.Empty);
            }

            var origEquation = equation;
            _calculator.SetEquation(origEquation);
            // The stored text is what the calculator reports back after SetEquation, not the input
            // string.
            origEquation = _calculator.GetOriginalEquation();
            var replaceEquation = origEquation;

            // Example: for "[_0_] * 2" parameter _0_ is set to 1 and the check copy becomes "1 *
            // 2"; real colour values are not needed to test the structure.
            foreach (var item in _colorValueList)
            {
                _calculator.SetParamterValue(item.Key, 1);
                replaceEquation = replaceEquation.Replace("[" + item.Key + "]", "1");
            }

            // Runs on the copy with placeholders replaced, so only the user's own text outside the
            // tokens can trigger it.
            ValidateEscapeSequence(replaceEquation);

            // Any exception from the calculator, whatever its type, becomes CQC11149; when this
            // throws, _equation keeps its previous value.
            try
            {
                _calculator.Evaluate();
                _equation = origEquation;
            }
            catch (Exception)
            {
                throw new WelrevelInvalidUserEquationException("CQC11149", string.Empty);
            }
        }

        /// <summary>
        /// エスケープシーケンスが式に含まれていないか確認する
        /// </summary>
        /// <param name="equation"></param>
        private void ValidateEscapeSequence(string equation)
        {
            // Matches a literal backslash followed by one of the listed letters, e.g. the two
            // characters \n or \x; a backslash before any other character passes.
            string esc = @"\\(a|b|f|n|r|t|v|0|x|u|U)";
            if (Regex.IsMatch(equation, esc))
            {
                throw new WelrevelInvalidUserEquationException("CQC11149", string.Empty);
            }
        }


        /// <summary>
        /// Replaces each bracketed token with a numbered placeholder and registers what it stands
        /// for. Example: "[Abc(0.5){10/D65}&lt;full&gt;] * 2" becomes "[_0_] * 2", and
        /// RegisterColorItem receives "Abc(0.5){10/D65}&lt;full&gt;" with "_0_".
        /// </summary>
        private void ValidateColorValue(ref string equation)
        {
            // A token is a name of letters, digits, '_' or '+', then optional parenthesised
            // numbers, {observer/illuminant} groups without spaces and lowercase <...> traits, in
            // that order.
            Regex regex = new Regex(@"\[[a-zA-Z_0-9\+]+\s*(\([-+]?[0-9]*\.?[0-9]+(,[-+]?[0-9]*\.?[0-9]*)*\))*\s*(\{[0-9]+/[a-zA-Z_0-9]+\})*\s*(<[a-z0-9]+>)*\]");
            // Matches are collected from the unmodified text before the loop starts replacing, so
            // numbering follows the order of tokens in the input.
            MatchCollection matches = regex.Matches(equation);
            int i = 0;
            foreach (Match match in matches)
            {
                // Trim removes brackets and spaces only at the ends, so spacing inside the token
                // remains for the parsers below.
                var colorItem = match.Value.Trim(new char[] { '[', ']', ' ' });
                string placeholderNum = "_" + i.ToString() + "_";
                // String.Replace changes every occurrence of the token text, not only this match.
                equation = equation.Replace(match.Value, "[" + placeholderNum + "]");

                RegisterColorItem(colorItem, placeholderNum);
                i++;
            }
        }

        /// <summary>
        /// Parses one token into a ListItemContent stored under its placeholder. A copy of the
        /// token is stripped step by step (observation conditions, then parameters, then the
        /// trait), and the remainder is resolved to a list item by name.
        /// </summary>
        private void RegisterColorItem(string colorItem, string placeholderNum)
        {
            string obsColowItem = colorItem;

            // Each Get... call removes the part it recognised from obsColowItem through ref, so
            // every later step sees a shorter string.
            List<ObservationConditionItem> obsConditionList = GetObserverConditionItems(ref obsColowItem);
            double[] parameterList = GetParameterList(ref obsColowItem);
            GroupTrait groupTrait = GetGroupTrait(ref obsColowItem);
            IListItem listItem = GetColorListItem(obsColowItem);
            ListItemContent itemContent = null;

            // Checked before any branch, so a prohibited item is rejected whatever conditions it
            // was written with.
            if (_userEquationProhibitList.Contains((ListItemCode)listItem.Id))
            {
                throw new WelrevelInvalidUserEquationException("CQC11289", string.Empty);
            }
            // Branches are tried in order: a ColorListItem with exactly one condition uses it;
            // otherwise a ColorListItem whose own condition is NoObservationConditionItem keeps
            // that one; a MultiConditionColorListItem needs exactly two; a SpectralListItem needs
            // none; a PhysicalListItem takes no notice of conditions. Anything else, e.g. a
            // ColorListItem with no condition and a real own condition, throws CQC11099.
            if (listItem is ColorListItem && obsConditionList.Count() == 1)
            {
                itemContent = GetListItemContentFromColorListItem(listItem as ColorListItem,
                                                                  obsConditionList.First(),
                                                                  groupTrait,
                                                                  parameterList
                                                                 );
            }
            else if (listItem is ColorListItem && (listItem as ColorListItem).ObservationConditionItem is NoObservationConditionItem)
            {
                itemContent = GetListItemContentFromColorListItem(listItem as ColorListItem,
                                                                            (listItem as ColorListItem).ObservationConditionItem,
                                                                            groupTrait,
                                                                            parameterList
                                                                           );
            }
            else if (listItem is MultiConditionColorListItem && obsConditionList.Count() == 2)
            {
                itemContent = GetContentListItemFromMultiColorListItem(listItem as MultiConditionColorListItem,
                                                                       obsConditionList,
                                                                       groupTrait
                                                                      );
            }
            else if (listItem is SpectralListItem && obsConditionList.Any() == false)
            {
                ValidateGroupTrait(groupTrait);
                itemContent = new ListItemContent(listItem, groupTrait);
            }
            else if (listItem is PhysicalListItem)
            {
                itemContent = GetListItemContentFromPhysicalListItem(listItem as PhysicalListItem,
                                                                     groupTrait);
            }
            else
            {
                throw new WelrevelInvalidUserEquationException("CQC11099", string.Empty);
            }

            // A placeholder already present keeps the content registered first.
            if (!_colorValueList.ContainsKey(placeholderNum) && itemContent != null)
            {
                _colorValueList.Add(placeholderNum, itemContent);
            }
        }

        /// <summary>
        /// Validates the single condition and the parameters against the item's settings, then
        /// writes observer, illuminant and, for USER, the user illuminant into the item object
        /// itself before wrapping it with the trait.
        /// </summary>
        private ListItemContent GetListItemContentFromColorListItem(ColorListItem item, ObservationConditionItem observerCondition, GroupTrait groupTrait, double[] parameter)
        {
            ColorListItemSetting settinginfo = ListItemSettingFactory.Create(item) as ColorListItemSetting;
            ValidateObserverCondition(observerCondition, settinginfo);
            ValidateParametricCoef(parameter, settinginfo);

            // Converted before validation, so the trait compared with other tokens is the one
            // actually stored.
            groupTrait = ConvertGroupTraitIfNeed(item, groupTrait);
            ValidateGroupTrait(groupTrait);

            item.ObservationConditionItem.Observer = observerCondition.Observer;
            item.ObservationConditionItem.Illuminant = observerCondition.Illuminant;
            if (observerCondition.Illuminant == IlluminantEnum.USER)
            {
                item.ObservationConditionItem.UserIlluminant = observerCondition.UserIlluminant;
            }

            SetParametricCoef(parameter, item);
            return new ListItemContent(item, groupTrait);
        }

        /// <summary>
        /// For items with Id 2120 or -2120, an absent trait or one whose property is
        /// SpecularComponent becomes GroupTrait.Sce and any other trait throws CQC11240; all other
        /// items keep their trait.
        /// </summary>
        private GroupTrait ConvertGroupTraitIfNeed(ColorListItem item, GroupTrait prev)
        {
            if (item.Id == 2120 || item.Id == -2120)  // SCI対応
            {
                if (prev.IsNoTrait || prev.Property.ID == PropertyCode.SpecularComponent)
                {
                    return GroupTrait.Sce;
                }
                else
                {
                    throw new WelrevelInvalidUserEquationException("CQC11240", string.Empty);
                }
            }
            return prev;
        }

        /// <summary>
        /// Two-condition counterpart: both conditions are validated first, then the first one
        /// (leftmost in the token) goes to the primary and the second to the secondary condition of
        /// the item. No parameters are applied here.
        /// </summary>
        private ListItemContent GetContentListItemFromMultiColorListItem(MultiConditionColorListItem item,
                                                       List<ObservationConditionItem> obsConditions,
                                                       GroupTrait groupTrait
                                                      )
        {
            ColorListItemSetting settinginfo = ListItemSettingFactory.Create(item) as ColorListItemSetting;
            // Each call can register illuminants and the observer, so both conditions count toward
            // the shared limits.
            obsConditions.ForEach(i => ValidateObserverCondition(i, settinginfo));

            ValidateGroupTrait(groupTrait);

            item.PrimaryObservationConditionItem.Observer = obsConditions[0].Observer;
            item.PrimaryObservationConditionItem.Illuminant = obsConditions[0].Illuminant;
            if (item.PrimaryObservationConditionItem.Illuminant == IlluminantEnum.USER)
            {
                item.PrimaryObservationConditionItem.UserIlluminant = obsConditions[0].UserIlluminant;
            }
            item.SecondaryObservationConditionItem.Observer = obsConditions[1].Observer;
            item.SecondaryObservationConditionItem.Illuminant = obsConditions[1].Illuminant;
            if (item.SecondaryObservationConditionItem.Illuminant == IlluminantEnum.USER)
            {
                item.SecondaryObservationConditionItem.UserIlluminant = obsConditions[1].UserIlluminant;
            }
            return new ListItemContent(item, groupTrait);
        }

        /// <summary>
        /// Copies parameters by position into the item's CalcColorParameters, whose count
        /// ValidateParametricCoef compared with the settings. Integer parameters use
        /// Convert.ToInt32, which rounds half to even: 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void SetParametricCoef(double[] parameterArray, ColorListItem calccolorItem)
        {
            // Items without a parameter list are left untouched, whatever numbers the token
            // carried.
            if (calccolorItem == null || calccolorItem.CalcColorParameters == null)
            {
                return;
            }
            int i = 0;
            foreach (CalcColorParameter item in calccolorItem.CalcColorParameters)
            {
                if (item.IsIntParameter)
                {
                    item.IntValue = Convert.ToInt32(parameterArray[i]);
                }
                else
                {
                    item.Value = parameterArray[i];
                }
                i++;
            }
        }

        /// <summary>
        /// Only the physical item with Id 2360 or -2360 is accepted, with whatever trait the token
        /// gave; any other physical item throws CQC11102.
        /// </summary>
        private ListItemContent GetListItemContentFromPhysicalListItem(PhysicalListItem item, GroupTrait trait)
        {
            if (item.Id != 2360 && item.Id != -2360)
            {
                throw new WelrevelApplicationException("CQC11102", string.Empty);
            }

            return new ListItemContent(item, trait);
        }
        /// <summary>
        /// パラメータが規定数と一致するか確認する
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="settinginfo"></param>
        private void ValidateParametricCoef(double[] parameter, ColorListItemSetting settinginfo)
        {
            // When the settings define no parameter list the count is not checked. Example:
            // settings with two parameters accept "(1,2.5)" and reject "(1)" or a token with no
            // list.
            if (settinginfo.CalcColorParameters != null && settinginfo.CalcColorParameters.Count() != parameter.Length)
            {
                throw new WelrevelInvalidUserEquationException("CQC11148", string.Empty);
            }
        }

        /// <summary>
        /// Checks one condition against the item's allowed illuminants and observers and records it
        /// in the builder's state, so the limits apply across all tokens of the equation.
        /// </summary>
        private void ValidateObserverCondition(ObservationConditionItem item, ColorListItemSetting settinginfo)
        {
            // Conditions of this type are neither checked nor counted.
            if (item is NoObservationConditionItem)
            {
                return;
            }

            if (settinginfo.AvailableIlluminants.Contains(item.Illuminant) == false ||
                settinginfo.AvailableObservers.Contains(item.Observer) == false)
            {
                throw new WelrevelInvalidUserEquationException("CQC11148", string.Empty);
            }

            // User illuminants are keyed by name, so repeats of the same one count once; its GUID
            // string must be accepted by Guid.Parse.
            if (item.Illuminant == IlluminantEnum.USER && _usedUserIlluminantList.ContainsKey(item.UserIlluminant.Name) == false)
            {
                _usedUserIlluminantList.Add(item.UserIlluminant.Name, Guid.Parse(item.UserIlluminant.GUID));
            }

            // Registered before the count check, so the limit includes the illuminant being added.
            if (_illuminantList.Contains(item.Illuminant) == false)
            {
                _illuminantList.Add(item.Illuminant);
            }

            //イルミナント、ユーザー定義イルミナントが4つ以上あったら
            if (GetIlluminantCount() > 3)
            {
                throw new WelrevelOverIllObsNumberException("CQC11161", string.Empty);
            }

            // Every condition in the equation must share one observer; e.g. {2/C} in one token and
            // {10/D65} in another throws CQC11349.
            if (_currentObserver == ObserverEnum.Unknown)
            {
                _currentObserver = item.Observer;
            }
            else
            {
                if (_currentObserver != item.Observer)
                {
                    throw new WelrevelOverIllObsNumberException("CQC11349", string.Empty);
                }
            }
        }

        /// <summary>
        /// USER in _illuminantList stands for all user illuminants, so it is replaced by their
        /// count. Example: {D65, USER} with user illuminants U1 and U2 gives 2 - 1 + 2 = 3, the
        /// most allowed; adding A would give 4 and throw.
        /// </summary>
        private int GetIlluminantCount()
        {
            if (_illuminantList.Contains(IlluminantEnum.USER))
            {
                return _illuminantList.Count() - 1 + _usedUserIlluminantList.Count();
            }
            return _illuminantList.Count();
        }

        /// <summary>
        /// Traits without a property pass; the first real trait fixes the property ID and each
        /// later one must share it (CQC11359), though its value may differ.
        /// </summary>
        private void ValidateGroupTrait(GroupTrait groupTrait)
        {
            if (groupTrait.IsNoTrait)
            {
                return;
            }

            if (_groupTraitList.Any() && _groupTraitList.First().Property.ID != groupTrait.Property.ID)
            {
                throw new WelrevelInvalidUserEquationException("CQC11359", string.Empty); // ユーザー定義式内の光沢プロパティの指定が不正です。
            }

            _groupTraitList.Add(groupTrait);
        }

        /// <summary>
        /// Finds {observer/illuminant} groups with observer 2 or 10 and a listed illuminant name,
        /// removes them from the token and returns them in textual order; more than two throws
        /// CQC11148 and none yields an empty list.
        /// </summary>
        private List<ObservationConditionItem> GetObserverConditionItems(ref string equation)
        {
            Regex regex = new Regex(@"\s*\{\s*(2\s*/\s*(C|D50|D55|D65|D73|F1|F2|F3|F4|F5|F5_2|F6|F7|F7_2|F8|F9|F10|F10_2|F11|F11_2|F12|F2L|ID65|ID50|ID41|IP|IE|IL28|IL29|NOR|HYA|HYP|AR_M1|AR_M2|A|B|D55C|D65C|UV|UV_HB|USER_ILLUMINANT.*|USER_LED_B4|USER_LED_B5|USER_LED_BH|USER_LED_R|USER_LED_G|USER_LED_B|USER_LED_V|USER_LED_VHG)|10\s*/\s*(C|D50|D55|D65|D73|F1|F2|F3|F4|F5|F5_2|F6|F7|F7_2|F8|F9|F10|F10_2|F11|F11_2|F12|F2L|ID65|ID50|ID41|IP|IE|IL28|IL29|NOR|HYA|HYP|AR_M1|AR_M2|A|B|D55C|D65C|UV|UV_HB|USER_ILLUMINANT.*|USER_LED_B4|USER_LED_B5|USER_LED_BH|USER_LED_R|USER_LED_G|USER_LED_B|USER_LED_V|USER_LED_VHG))\s*\}");
            MatchCollection matches = regex.Matches(equation);
            if (matches.Count > 2)
            {
                throw new WelrevelInvalidUserEquationException("CQC11148", string.Empty);
            }
            else if (matches.Count == 1)
            {
                string obsStr = matches[0].Value;

                equation = equation.Replace(obsStr, String.Empty);
                ObservationConditionItem obserItem1 = GetObserverValue(obsStr);

                return new List<ObservationConditionItem>() { obserItem1 };
            }
            else if (matches.Count == 2)
            {
                string obsStr1 = matches[0].Value;
                string obsStr2 = matches[1].Value;

                ObservationConditionItem obserItem1 = GetObserverValue(obsStr1);
                ObservationConditionItem obserItem2 = GetObserverValue(obsStr2);

                equation = equation.Replace(obsStr1, String.Empty);
                equation = equation.Replace(obsStr2, String.Empty);
                return new List<ObservationConditionItem>() { obserItem1, obserItem2 };
            }
            else
            {
                return new List<ObservationConditionItem>();
            }
        }

        /// <summary>
        /// Takes the first &lt;...&gt; trait in the token; without one the text "&lt;noSCI&gt;" is
        /// used, which maps to GroupTrait.NoTrait. The matched text must be an exact key of
        /// _groupTraitConverter, otherwise CQC11359 is thrown.
        /// </summary>
        private GroupTrait GetGroupTrait(ref string equation)
        {
            Regex regex = new Regex(@"\s*<\s*(noSCI|SCI|SCE|full|UV_cut420nm|UV_Adjust|WB_ISO5660|BB_ISO5660|Geo_ma25|Geo_ma45|Geo_ma75|Geo_45_m15as_Left|Geo_45_15as_Left|Geo_45_25as_Left|Geo_45_45as_Left|Geo_45_75as_Left|Geo_45_110as_Left|Geo_45_m15as_DP|Geo_45_15as_DP|Geo_45_25as_DP|Geo_45_45as_DP|Geo_45_75as_DP|Geo_45_110as_DP|Geo_45_m15as_Right|Geo_45_15as_Right|Geo_45_25as_Right|Geo_45_45as_Right|Geo_45_75as_Right|Geo_45_110as_Right)\s*>");
            Match match = regex.Match(equation);
            string groupTraitStr = String.Empty;
            if (match.Success)
            {
                groupTraitStr = match.Value;
            }
            else
            {
                groupTraitStr = "<noSCI>"; //プロパティ指定なし
            }

            if (_groupTraitConverter.ContainsKey(groupTraitStr))
            {
                // When "<noSCI>" was only assumed, the Replace finds nothing and the token is
                // unchanged.
                equation = equation.Replace(groupTraitStr, String.Empty);
                return _groupTraitConverter[groupTraitStr];
            }
            else
            {
                throw new WelrevelInvalidUserEquationException("CQC11359", string.Empty); // ユーザー定義式内の光沢プロパティの指定が不正です。
            }
        }

        /// <summary>
        /// Reads the single "(a,b,...)" list from the token and removes it; a second list throws
        /// CQC11150 and none gives an empty array. Example: "(0.5,12)" yields {0.5, 12}.
        /// </summary>
        private double[] GetParameterList(ref string equation)
        {
            Regex regex = new Regex(@"\((\s*[-+]?[0-9]*\.?[0-9]+\s*)(,\s*[-+]?[0-9]*\.?[0-9]*\s*)*\)");
            List<double> listOfParameters = new List<double>();
            MatchCollection matches = regex.Matches(equation);
            if (matches.Count > 1)
            {
                throw new WelrevelInvalidUserEquationException("CQC11150", string.Empty);
            }
            else if (matches.Count == 1)
            {
                string paramStr = matches[0].Value;
                string[] paramArr = paramStr.Trim(new char[] { '(', ')', ' ' }).Split(new char[] { ',' });
                foreach (var item in paramArr)
                {
                    double tempOut;
                    // AllowDecimalPoint with the invariant culture accepts digits with an optional
                    // '.' only, so entries with a sign, spaces or a ',' decimal mark fail and
                    // throw CQC11150.
                    if (double.TryParse(item, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempOut))
                    {
                        listOfParameters.Add(tempOut);
                    }
                    else
                    {
                        throw new WelrevelInvalidUserEquationException("CQC11150", string.Empty);
                    }
                }
                equation = equation.Replace(matches[0].Value, string.Empty);
                return listOfParameters.ToArray();
            }
            else
            {
                return new double[0];
            }
        }

        /// <summary>
        /// Turns "{10/D65}" into observer Deg10 and the illuminant found for "D65"; for a user
        /// illuminant the matching document data is attached as well.
        /// </summary>
        private ObservationConditionItem GetObserverValue(string observer)
        {
            var observerItems = observer.Trim(new char[] { '{', '}', ' ' }).Split(new char[] { '/' });
            // Text without a '/' or with more than one splits into a count other than two and
            // throws CQC11148.
            if (observerItems.Count() != 2)
            {
                throw new WelrevelInvalidUserEquationException("CQC11148", string.Empty);
            }
            ObserverEnum observerValue = GetObserverFromString(observerItems[0]);
            IlluminantEnum illuminantValue = GetIlluminantFromString(observerItems[1]);

            ObservationConditionItem item = new ObservationConditionItem();
            item.Observer = observerValue;
            item.Illuminant = illuminantValue;
            if (illuminantValue == IlluminantEnum.USER)
            {
                item.UserIlluminant = GetUserIlluminant(observerItems[1]);
            }
            return item;
        }

        /// <summary>
        /// Enum names are tried first (LED names written with spaces, see FormatIlluminantName); a
        /// name found only among the user illuminants maps to USER; anything else throws.
        /// </summary>
        private IlluminantEnum GetIlluminantFromString(string v)
        {
            if (_illuminantStringConverter.ContainsKey(v))
            {
                return _illuminantStringConverter[v];
            }
            else if (IsUserIlluminant(v))
            {
                return IlluminantEnum.USER;
            }
            else
            {
                throw new WelrevelInvalidUserEquationException("CQC11260", string.Empty); // ユーザー定義式内の光源の指定が不正
            }
        }

        private ObserverEnum GetObserverFromString(string v)
        {
            if (v == "2")
            {
                return ObserverEnum.Deg2;
            }
            else if (v == "10")
            {
                return ObserverEnum.Deg10;
            }
            else
            {
                throw new WelrevelInvalidUserEquationException("CQC11261", string.Empty); // ユーザー定義式内の視野の指定が不正
            }
        }

        /// <summary>
        /// Receives the token remainder after conditions, parameters and trait were removed, and
        /// resolves it with ListItemStringFactory.
        /// </summary>
        private IListItem GetColorListItem(string colorItem)
        {
            return ListItemStringFactory.GetListItemFromString(colorItem);
        }

        /// <summary>
        /// Matches by exact name; a missing collection or an empty list means no user illuminant
        /// exists.
        /// </summary>
        private bool IsUserIlluminant(string ill)
        {
            if (_userIllminantCollection == null ||
                _userIllminantCollection.UserIlluminantList.Any() == false)
            {
                return false;
            }
            return _userIllminantCollection.UserIlluminantList.Any(i => i.Name == ill);
        }

        /// <summary>
        /// Returns the first user illuminant with exactly this name.
        /// </summary>
        private UserIlluminantDocumentData GetUserIlluminant(string uill)
        {
            var uillItem = _userIllminantCollection.UserIlluminantList.FirstOrDefault(i => i.Name == uill);
            if (uillItem != null)
            {
                return uillItem;
            }
            throw new WelrevelInvalidUserEquationException("CQC11348", string.Empty); // ユーザー定義式内で未定義のユーザイルミナントが使用されています。
        }

        /// <summary>
        /// Builds the two text-to-value tables used while parsing tokens: one entry per
        /// IlluminantEnum value under its formatted name, and the fixed trait spellings.
        /// </summary>
        private void LoadConverter()
        {
            //key文字列、value値の辞書
            _illuminantStringConverter = new Dictionary<string, IlluminantEnum>();
            foreach (var value in Enum.GetValues(typeof(IlluminantEnum)))
            {
                string strName = FormatIlluminantName(Enum.GetName(typeof(IlluminantEnum), value));
                _illuminantStringConverter.Add(strName, (IlluminantEnum)value);
            }

            //key文字列、value値の辞書
            _groupTraitConverter = new Dictionary<string, GroupTrait>();
            // Keys include the angle brackets because GetGroupTrait looks up the whole matched
            // text; "<noSCI>" is also its default when a token has no trait.
            _groupTraitConverter.Add("<noSCI>", GroupTrait.NoTrait);

            _groupTraitConverter.Add("<SCI>", GroupTrait.Sci);
            _groupTraitConverter.Add("<SCE>", GroupTrait.Sce);
            _groupTraitConverter.Add("<full>", new GroupTrait(UvCondition.Full));
            _groupTraitConverter.Add("<UV_cut420nm>", new GroupTrait(UvCondition.Cut));
            _groupTraitConverter.Add("<UV_Adjust>", new GroupTrait(UvCondition.Adjust));
            _groupTraitConverter.Add("<WB_ISO5660>", new GroupTrait(OpacityBacking.WhiteBack));
            _groupTraitConverter.Add("<BB_ISO5660>", new GroupTrait(OpacityBacking.BlackBack));
            _groupTraitConverter.Add("<Geo_ma25>", new GroupTrait(Geometry.Geo_ma25));
            _groupTraitConverter.Add("<Geo_ma45>", new GroupTrait(Geometry.Geo_ma45));
            _groupTraitConverter.Add("<Geo_ma75>", new GroupTrait(Geometry.Geo_ma75));

            _groupTraitConverter.Add("<Geo_45_m15as_Left>", new GroupTrait(Geometry.Geo_45_m15as_Left));
            _groupTraitConverter.Add("<Geo_45_15as_Left>", new GroupTrait(Geometry.Geo_45_15as_Left));
            _groupTraitConverter.Add("<Geo_45_25as_Left>", new GroupTrait(Geometry.Geo_45_25as_Left));
            _groupTraitConverter.Add("<Geo_45_45as_Left>", new GroupTrait(Geometry.Geo_45_45as_Left));
            _groupTraitConverter.Add("<Geo_45_75as_Left>", new GroupTrait(Geometry.Geo_45_75as_Left));
            _groupTraitConverter.Add("<Geo_45_110as_Left>", new GroupTrait(Geometry.Geo_45_110as_Left));
            _groupTraitConverter.Add("<Geo_45_m15as_DP>", new GroupTrait(Geometry.Geo_45_m15as_DP));
            _groupTraitConverter.Add("<Geo_45_15as_DP>", new GroupTrait(Geometry.Geo_45_15as_DP));
            _groupTraitConverter.Add("<Geo_45_25as_DP>", new GroupTrait(Geometry.Geo_45_25as_DP));
            _groupTraitConverter.Add("<Geo_45_45as_DP>", new GroupTrait(Geometry.Geo_45_45as_DP));
            _groupTraitConverter.Add("<Geo_45_75as_DP>", new GroupTrait(Geometry.Geo_45_75as_DP));
            _groupTraitConverter.Add("<Geo_45_110as_DP>", new GroupTrait(Geometry.Geo_45_110as_DP));
            _groupTraitConverter.Add("<Geo_45_m15as_Right>", new GroupTrait(Geometry.Geo_45_m15as_Right));
            _groupTraitConverter.Add("<Geo_45_15as_Right>", new GroupTrait(Geometry.Geo_45_15as_Right));
            _groupTraitConverter.Add("<Geo_45_25as_Right>", new GroupTrait(Geometry.Geo_45_25as_Right));
            _groupTraitConverter.Add("<Geo_45_45as_Right>", new GroupTrait(Geometry.Geo_45_45as_Right));
            _groupTraitConverter.Add("<Geo_45_75as_Right>", new GroupTrait(Geometry.Geo_45_75as_Right));
            _groupTraitConverter.Add("<Geo_45_110as_Right>", new GroupTrait(Geometry.Geo_45_110as_Right));
        }

        /// <summary>
        /// Example: "USER_LED_B4" becomes "USER LED B4"; "UV" is in the list but has no underscore,
        /// so it stays unchanged, as does every name outside the list.
        /// </summary>
        private string FormatIlluminantName(string name)
        {
            if (_userEquationLEDIlluminantList.Contains(name))
            {
                return name.Replace("_", " ");
            }

            return name;
        }
    }
}
