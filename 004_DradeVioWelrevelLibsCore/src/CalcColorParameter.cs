/*
 * Holds one colour-difference calculation parameter as a bindable value, named by a
 * CalcColorParameterEnum and carrying either a double Value or an int IntValue. The double
 * constructor also sets the input range, step and display mask. The int constructor leaves those
 * unset. FromDTO and ToDTO convert to and from the version-1 DTO, and ToDTO writes both fields so
 * a round trip can tell which constructor to use.
 */
namespace DradeVio.Welrevel.Libs.Core;

using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

public class CalcColorParameter : BindableBase
{
    private double _value;

    private int _intValue;

    /// <summary>
    /// MaxValue, MinValue, Increment and Mask are set only by the double constructor, through
    /// InitializeDoubleParameterRange; an int parameter keeps 0 for all three numbers and a null
    /// Mask.
    /// </summary>
    public double MaxValue { get; private set; }

    public double MinValue { get; private set; }

    public double Increment { get; private set; }

    /// <summary>
    /// A .NET numeric format string ("n2" or "n1") whose decimal places match Increment, for
    /// example 0.01 with "n2".
    /// </summary>
    public string Mask { get; private set; }

    /// <summary>Gets the paramtername</summary>
    public CalcColorParameterEnum CalcColorParameterEnum { get; }

    /// <summary>Gets the paramtername as dispstring.</summary>
    public string CalcColorParameterDispString
    {
        get
        {
            return CalcColorParameterEnum.DispString();
        }
    }

    /// <summary>Gets or sets the paramtervalue</summary>
    public double Value
    {
        get
        {
            return _value;
        }

        set
        {
            // Prism's SetProperty raises PropertyChanged only when the value actually differs;
            // CalcColorParameterCollection listens for it to raise its own ParamaterChanged.
            _ = SetProperty(ref _value, value);
        }
    }

    /// <summary>Gets or sets the paramtervalue</summary>
    public int IntValue
    {
        get
        {
            return _intValue;
        }

        set
        {
            _ = SetProperty(ref _intValue, value);
        }
    }

    /// <summary>Gets a value indicating whether int parameter or not.</summary>
    public bool IsIntParameter
    {
        get
        {
            // UserWavelength is the only parameter held in IntValue; every other enum uses Value.
            if (this.CalcColorParameterEnum == CalcColorParameterEnum.UserWavelength)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>Gets a value indicating whether 555 parameter or not.</summary>
    public bool Is555Parameter
    {
        get
        {
            return (this.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_a)
                || (this.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_b)
                || (this.CalcColorParameterEnum == CalcColorParameterEnum.BlockSize_Diff_L);
        }
    }

    /// <summary>Converts from DTO.</summary>
    /// <param name="dto">The DTO.</param>
    public static CalcColorParameter FromDTO(ICalcColorParameterDTO dto)
    {
        if (dto == null)
        {
            // A null DTO is treated as bad stored settings and throws, whereas the collection's
            // FromDTO returns null for a null DTO.
            throw new InvalidReadDataApplicationException(Resources.SID_INVALID_MACHINE_SETTING, string.Empty);
        }
        // Only version 1 is handled; any other version throws NotImplementedException.
        if (dto.Version == 1)
        {
            return FromDTO_V1(dto as CalcColorParameterDTO_V1);
        }
        throw new NotImplementedException();
    }

    /// <summary>Converts from DTO.</summary>
    /// <param name="dto">The DTO.</param>
    public static CalcColorParameter FromDTO_V1(CalcColorParameterDTO_V1 dto)
    {
        // A nonzero IntValue selects the int constructor, which is how a saved UserWavelength (for
        // example 420) comes back as an int parameter; otherwise Value is used with the double
        // constructor.
        if (dto.IntValue != 0)
        {
            return new CalcColorParameter(dto.CalcColorParameterEnum, dto.IntValue);
        }
        return new CalcColorParameter(dto.CalcColorParameterEnum, dto.Value);
    }

    /// <summary>Initializes a new instance of the <see cref="CalcColorParameter" /> with value.</summary>
    /// <param name="calcColorParameterEnum">The paramter enum.</param>
    /// <param name="value">The paramter value.</param>
    public CalcColorParameter(CalcColorParameterEnum calcColorParameterEnum, double value)
    {
        this.CalcColorParameterEnum = calcColorParameterEnum;
        this.Value = value;
        // Runs after the enum is stored; the range depends only on the enum, not on the value
        // passed in.
        InitializeDoubleParameterRange(calcColorParameterEnum);
    }

    /// <summary>Initializes a new instance of the <see cref="CalcColorParameter" /> with value.</summary>
    /// <param name="calcColorParameterEnum">The paramter enum.</param>
    /// <param name="value">The paramter value.</param>
    public CalcColorParameter(CalcColorParameterEnum calcColorParameterEnum, int value)
    {
        this.CalcColorParameterEnum = calcColorParameterEnum;
        this.IntValue = value;
        // Value is set to 0 and no range is initialised, so the double-only members stay at their
        // defaults.
        this.Value = 0;
    }

    /// <summary>Converts to DTO.</summary>
    public ICalcColorParameterDTO ToDTO()
    {
        // Both _value and _intValue are written, so FromDTO_V1 can use a nonzero IntValue to
        // choose the constructor when reading back.
        return new CalcColorParameterDTO_V1(this.CalcColorParameterEnum, this._value, this._intValue);
    }

    private void InitializeDoubleParameterRange(CalcColorParameterEnum calcColorParameterEnum)
    {
        // Each group sets a range, a step and a mask that agree with each other: L, C and H allow
        // 0.01 to 9.99 in steps of 0.01, and the block sizes allow 0.1 to 9.9 in steps of 0.1.
        switch (calcColorParameterEnum)
        {
            case CalcColorParameterEnum.L:
            case CalcColorParameterEnum.C:
            case CalcColorParameterEnum.H:
                this.MaxValue = 9.99;
                this.MinValue = 0.01;
                this.Increment = 0.01;
                this.Mask = "n2";
                break;
            case CalcColorParameterEnum.BlockSize_Diff_L:
            case CalcColorParameterEnum.BlockSize_Diff_a:
            case CalcColorParameterEnum.BlockSize_Diff_b:
                this.MaxValue = 9.9;
                this.MinValue = 0.1;
                this.Increment = 0.1;
                this.Mask = "n1";
                break;
            // Any other enum, such as UserWavelength if it reached the double constructor, hits
            // the assertion and leaves the range at 0 and the mask null.
            default:
                WelrevelAssert.Assert(false);
                break;
        }
    }
}
