/*
 * Keeps an ordered list of CalcColorParameter objects and re-raises their Value and IntValue
 * changes as a single ParamaterChanged event. SetCalcColorParameters is the only place the list is
 * replaced, and it moves the PropertyChanged subscriptions from the old items to the new ones.
 * CreateDefaultAvailableParameters maps a list item code to its default parameter set, and returns
 * null when the code takes no parameters. The other members read the list:
 * DispStringForSelectedItem builds a colon-separated label, TryGetValue looks up one parameter by
 * enum, and DeepCopy rebuilds a collection from the looked-up values.
 */
namespace DradeVio.Welrevel.Libs.Core;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;

/// <summary>CalcColorParameterCollectionクラス</summary>
public class CalcColorParameterCollection : IEnumerable<CalcColorParameter>
{
    /// <summary>
    /// Stays null after the parameterless constructor until SetCalcColorParameters runs;
    /// enumeration, lookup, display and ToDTO all read it without a null check.
    /// </summary>
    private List<CalcColorParameter> _parameters;

    /// <inheritdoc />
    public IEnumerator<CalcColorParameter> GetEnumerator()
    {
        return _parameters.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _parameters.GetEnumerator();
    }

    /// <summary>
    /// 色差計算パラメータが変更された際に通知するイベント
    /// </summary>
    public event EventHandler ParamaterChanged;

    /// <summary>Initializes a new instance of the <see cref="CalcColorParameterCollection" /> with value.</summary>
    public CalcColorParameterCollection()
    {
    }

    /// <summary>Initializes a new instance of the <see cref="CalcColorParameterCollection" /> with value.</summary>
    /// <param name="calcColorParameters">The parameters.</param>
    public CalcColorParameterCollection(IEnumerable<CalcColorParameter> calcColorParameters)
    {
        // Goes through SetCalcColorParameters so each item is subscribed to
        // OnContainedParameterChanged from the start.
        this.SetCalcColorParameters(calcColorParameters);
    }

    /// <summary>Converts from DTO.</summary>
    /// <param name="dto">The DTO.</param>
    public static CalcColorParameterCollection FromDTO(ICalcColorParameterCollectionDTO dto)
    {
        // A missing collection DTO means no parameters and gives null, not an exception.
        if (dto == null)
        {
            return null;
        }
        if (dto.Version == 1)
        {
            return FromDTO_V1(dto as CalcColorParameterCollectionDTO_V1);
        }
        throw new NotImplementedException();
    }

    /// <summary>Converts from DTO.</summary>
    /// <param name="dto">The DTO.</param>
    public static CalcColorParameterCollection FromDTO_V1(CalcColorParameterCollectionDTO_V1 dto)
    {
        var calcColorParameters = new List<CalcColorParameter>();
        // Each element goes through CalcColorParameter.FromDTO, so a null element or an
        // unsupported version throws there and no collection is returned.
        foreach (var calcColorParameterDTO in dto.CalcColorParameters)
        {
            calcColorParameters.Add(CalcColorParameter.FromDTO(calcColorParameterDTO));
        }

        return new CalcColorParameterCollection(calcColorParameters);
    }

    /// <summary>CalcColorGrade独自パラメータの初期値</summary>
    /// <param name="listItemCode">The list item code.</param>
    public static CalcColorParameterCollection CreateDefaultAvailableParameters(ListItemCode listItemCode)
    {
        var parameters = new List<CalcColorParameter>();
        // The code groups are disjoint, so at most one branch matches. Example: Diff_E00_C fails
        // the LC and 1994-special checks and matches HasParameterLCH, giving L=1.00, C=1.00,
        // H=1.00. The 1994-special and LCH groups build the same default list.
        if (HasParameterLC(listItemCode))
        {
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.C, 1d));

            return new CalcColorParameterCollection(parameters);
        }
        else if (HasParameterLCHFor1994Special(listItemCode))
        {
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.C, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.H, 1d));

            return new CalcColorParameterCollection(parameters);
        }
        else if (HasParameterLCH(listItemCode))
        {
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.C, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.H, 1d));

            return new CalcColorParameterCollection(parameters);
        }
        else if (HasParameterFor555(listItemCode))
        {
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_L, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_a, 1d));
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_b, 1d));

            return new CalcColorParameterCollection(parameters);
        }
        else if (HasParameterForKbySStrengthUser(listItemCode))
        {
            // The int literal 420 selects the int constructor, so UserWavelength gets IntValue 420
            // and no range.
            parameters.Add(new CalcColorParameter(CalcColorParameterEnum.UserWavelength, 420));

            return new CalcColorParameterCollection(parameters);
        }
        else
        {
            // パラメータを持たない場合はnull
            return null;
        }
    }

    /// <summary>CalcColorGrade独自パラメータの初期値</summary>
    /// <param name="listItem">The list item.</param>
    public static CalcColorParameterCollection CreateDefaultAvailableParameters(IListItem listItem)
    {
        // Only colour and KS list items can carry parameters, and their Id is read as a
        // ListItemCode; any other item type, or a null item, gives null.
        if (listItem is ColorListItem
         || listItem is KsListItem)
        {
            return CreateDefaultAvailableParameters((ListItemCode)listItem.Id);
        }
        else
        {
            // パラメータを持たない場合はnull
            return null;
        }
    }

    private static bool HasParameterLC(ListItemCode listItemCode)
    {
        if (listItemCode == ListItemCode.CMC_lc
         || listItemCode == ListItemCode.Diff_L_CMC
          || listItemCode == ListItemCode.Diff_C_CMC
           || listItemCode == ListItemCode.Diff_H_CMC)
        {
            return true;
        }
        return false;
    }

    private static bool HasParameterLCH(ListItemCode listItemCode)
    {
        if (listItemCode == ListItemCode.Delta_E94
         || listItemCode == ListItemCode.Diff_E94_L
          || listItemCode == ListItemCode.Diff_E94_C
           || listItemCode == ListItemCode.Diff_E94_H
                || listItemCode == ListItemCode.Delta_E00
         || listItemCode == ListItemCode.Diff_E00_L
                || listItemCode == ListItemCode.Diff_E00_C
           || listItemCode == ListItemCode.Diff_E00_H)
        {
            return true;
        }
        return false;
    }

    private static bool HasParameterLCHFor1994Special(ListItemCode listItemCode)
    {
        if (listItemCode == ListItemCode.Delta_E1994_Special
         || listItemCode == ListItemCode.Diff_E1994_Special_L
          || listItemCode == ListItemCode.Diff_E1994_Special_C
           || listItemCode == ListItemCode.Diff_E1994_Special_H)
        {
            return true;
        }
        return false;
    }

    private static bool HasParameterFor555(ListItemCode listItemCode)
    {
        if (listItemCode == ListItemCode.ShadeSorting555)
        {
            return true;
        }
        return false;
    }

    private static bool HasParameterForKbySStrengthUser(ListItemCode listItemCode)
    {
        if (listItemCode == ListItemCode.KS_Strength_User)
        {
            return true;
        }
        return false;
    }

    /// <summary>Determines whether [is int parameter].</summary>
    public bool IsIntParameter()
    {
        // True when any item is UserWavelength, the only int parameter.
        return _parameters.Any(x => x.IsIntParameter);
    }

    /// <summary>Determines whether [is 555 parameter].</summary>
    public bool Is555Parameter()
    {
        return _parameters.Any(p => p.Is555Parameter);
    }

    /// <summary>Sets the calc color parameters.</summary>
    /// <param name="calcColorParameters">The calc color parameters.</param>
    public void SetCalcColorParameters(IEnumerable<CalcColorParameter> calcColorParameters)
    {
        // Unsubscribing the old items first stops a replaced parameter from still raising
        // ParamaterChanged on this collection.
        if (_parameters != null)
        {
            foreach (var parameter in _parameters)
            {
                parameter.PropertyChanged -= this.OnContainedParameterChanged;
            }
        }

        // The items go into a new list, so later changes to the caller's sequence do not change
        // this list, although the CalcColorParameter objects themselves are shared; a null
        // argument makes the List constructor throw.
        _parameters = new List<CalcColorParameter>(calcColorParameters);
        foreach (var parameter in _parameters)
        {
            parameter.PropertyChanged += this.OnContainedParameterChanged;
        }
    }

    /// <summary>カラーメッセージ色差計算パラメータを文字列として生成</summary>
    public string DispStringForSelectedItem()
    {
        // Builds the values in list order, joined by ':'. Example: L=1, C=1, H=1 gives
        // "1.00:1.00:1.00", the 555 block sizes give "1.0:1.0:1.0", and UserWavelength 420 gives
        // "420". The "n" formats use the current culture's separators.
        var dispString = string.Empty;
        foreach (var parameter in _parameters)
        {
            if (parameter.IsIntParameter)
            {
                dispString += parameter.IntValue;
            }
            else if (parameter.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_L
                  || parameter.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_a
                  || parameter.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_b)
            {
                dispString += parameter.Value.ToString("n1");
            }
            else
            {
                dispString += parameter.Value.ToString("n2");
            }
            dispString += ":";
        }
        // TrimEnd removes the ':' added after the last value; an empty list gives an empty string.
        return dispString.TrimEnd(':');
    }

    /// <summary>Converts to DTO.</summary>
    public ICalcColorParameterCollectionDTO ToDTO()
    {
        return new CalcColorParameterCollectionDTO_V1(this._parameters);
    }

    /// <summary>Tries the get value.</summary>
    /// <param name="calcColorParameterEnum">The paramter enum.</param>
    /// <param name="value">The paramter value.</param>
    public bool TryGetValue(CalcColorParameterEnum calcColorParameterEnum, out double value)
    {
        // The first parameter with a matching enum wins; when none matches, value stays 0 and the
        // result is false.
        value = 0;
        foreach (var parameter in this._parameters)
        {
            if (parameter.CalcColorParameterEnum == calcColorParameterEnum)
            {
                value = parameter.Value;
                return true;
            }
        }
        return false;
    }

    /// <summary>Tries the get value.</summary>
    /// <param name="calcColorParameterEnum">The paramter enum.</param>
    /// <param name="value">The paramter value.</param>
    public bool TryGetValue(CalcColorParameterEnum calcColorParameterEnum, out int value)
    {
        // This overload reads IntValue, so asking for a double parameter here returns true with 0;
        // the caller's out variable type picks the overload.
        value = 0;
        foreach (var parameter in this._parameters)
        {
            if (parameter.CalcColorParameterEnum == calcColorParameterEnum)
            {
                value = parameter.IntValue;
                return true;
            }
        }
        return false;
    }

    /// <summary>Creates a copy of the collection.</summary>
    public CalcColorParameterCollection DeepCopy()
    {
        // The L, C, H test has to come before the L, C test, or a three-value collection would be
        // copied without H.
        if (TryGetValue(CalcColorParameterEnum.L, out double l)
         && TryGetValue(CalcColorParameterEnum.C, out double c)
          && TryGetValue(CalcColorParameterEnum.H, out double h))
        {
            // The copy holds new CalcColorParameter objects built from the current values, so
            // edits to the copy do not reach the original and the original's ParamaterChanged
            // subscribers are not carried over.
            return new CalcColorParameterCollection(
                new List<CalcColorParameter>() {
                        new CalcColorParameter(CalcColorParameterEnum.L, l),
                        new CalcColorParameter(CalcColorParameterEnum.C, c),
                        new CalcColorParameter(CalcColorParameterEnum.H, h)});
        }

        if (TryGetValue(CalcColorParameterEnum.L, out double l1)
         && TryGetValue(CalcColorParameterEnum.C, out double c1))
        {
            return new CalcColorParameterCollection(
                new List<CalcColorParameter>() {
                        new CalcColorParameter(CalcColorParameterEnum.L, l1),
                        new CalcColorParameter(CalcColorParameterEnum.C, c1)});
        }

        if (TryGetValue(CalcColorParameterEnum.BlockSize_Diff_L, out double l2)
         && TryGetValue(CalcColorParameterEnum.BlockSize_Diff_a, out double c2)
          && TryGetValue(CalcColorParameterEnum.BlockSize_Diff_b, out double h2))
        {
            return new CalcColorParameterCollection(
                new List<CalcColorParameter>() {
                        new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_L, l2),
                        new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_a, c2),
                        new CalcColorParameter(CalcColorParameterEnum.BlockSize_Diff_b, h2)});
        }

        // The int overload is needed here because UserWavelength lives in IntValue.
        if (TryGetValue(CalcColorParameterEnum.UserWavelength, out int userValue))
        {
            return new CalcColorParameterCollection(
                new List<CalcColorParameter>() {
                        new CalcColorParameter(CalcColorParameterEnum.UserWavelength, userValue)});
        }

        // Any other shape falls back to a shallow clone, which shares the same _parameters list,
        // item objects and ParamaterChanged handlers as the original.
        return (CalcColorParameterCollection)this.MemberwiseClone();
    }

    private void OnContainedParameterChanged(object sender, PropertyChangedEventArgs e)
    {
        // Other property changes on an item are ignored; only the two value properties count as a
        // parameter change.
        if (e.PropertyName == nameof(CalcColorParameter.Value)
         || e.PropertyName == nameof(CalcColorParameter.IntValue))
        {
            // The collection is the sender, and the original PropertyChangedEventArgs is passed
            // on, so a handler can cast it back to read PropertyName.
            this.ParamaterChanged?.Invoke(this, e);
        }
    }
}
