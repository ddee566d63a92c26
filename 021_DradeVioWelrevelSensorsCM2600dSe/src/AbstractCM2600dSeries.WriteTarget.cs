/*
 * Holds two jobs for the sensor class. The first turns raw integer tolerance fields from a
 * received TDR_Command into signed, scaled doubles and writes them into a tolerance builder,
 * reporting how many bounds ended up enabled. The second sends one target to the device in order:
 * the property command, then either spectral or colorimetric data commands, then parametric
 * coefficients when the environment condition needs them. Each outgoing command is executed
 * through the shared serial command runner, and its ASCII response code is checked before the next
 * command is sent.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.LoggerService;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using System;
using System.Diagnostics;
using System.Linq;
using static System.FormattableString;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Class AbstractCM2600dSeries.
    /// </summary>
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    /// <seealso cref="DradeVio.Welrevel.Libs.Sensor.ISensor" />
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        #region Method
        /// <summary>
        /// Sets the tolerance builder value.
        /// </summary>
        /// <param name="toleranceBuilder">The tolerance builder.</param>
        /// <param name="listItemCode">The list item code.</param>
        /// <param name="tdrCommand">The TDR command.</param>
        /// <param name="specularComponent">The specular component.</param>
        /// <param name="count">The count.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>System.Int32.</returns>
        [DradeVio.Welrevel.Libs.Core.LoggerService.Log(LogoutputOption.Trace)]
        private int SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, ListItemCode listItemCode, TDR_Command tdrCommand, SpecularComponentEnum specularComponent, int count, ObservationCondition condition)
        {
            // The return value counts the enabled bounds: 0 or 1 for a NormToleranceBuilder, 0 to
            // 2 for an UpperLowerToleranceBuilder, and 0 for any other builder type.
            int enableCount = 0;
            // Both bounds start at zero, so any combination not matched below, or a null
            // tdrCommand, leaves them at zero, and GetEnabled later turns them off.
            double lower = 0;
            double upper = 0;

            // A norm builder holds a single distance limit, so only the upper value is filled in
            // this branch.
            if (toleranceBuilder is NormToleranceBuilder normToleranceBuilder)
            {
                if (tdrCommand != null)
                {
                    // For MI_DIN only the secondary condition has fields to read; a primary
                    // condition leaves upper at 0, so the distance ends up disabled.
                    if (listItemCode == ListItemCode.MI_DIN)
                    {
                        if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2MiValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2MiValueSce.Value);
                        }
                    }
                    else
                    {
                        // Every other item code reads the delta-E field matching the condition and
                        // the specular component, for example Primary with SCE reads
                        // Recv_Illum1DeltaEValueSce.
                        if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1DeltaEValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1DeltaEValueSce.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2DeltaEValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2DeltaEValueSce.Value);
                        }
                    }
                }

                // Enabled is derived from the value, so a stored tolerance of exactly 0 can never
                // be enabled.
                normToleranceBuilder.Distance.Enabled = this.GetEnabled(upper);
                normToleranceBuilder.Distance.Value = upper;
                enableCount = normToleranceBuilder.Distance.Enabled ? 1 : 0;
            }
            else if (toleranceBuilder is UpperLowerToleranceBuilder upperLowerToleranceBuilder)
            {
                // An upper/lower builder is filled from the Neg/Pos field pair that the count
                // picks.
                if (tdrCommand != null)
                {
                    // count chooses the field set: 0 reads the DeltaA fields, 1 the DeltaB fields
                    // and 2 the DeltaC fields; any other count leaves both bounds at zero and
                    // disabled.
                    if(count == 0)
                    {
                        if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            // Lower bounds are read with sign -1, so a raw 15 for an ordinary item
                            // code becomes -1.5 while the matching positive field gives +1.5.
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaAValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaAValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaAValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaAValueSce.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaAValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaAValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaAValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaAValueSce.Value);
                        }
                    }
                    else if(count == 1)
                    {
                        if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaBValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaBValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaBValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaBValueSce.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaBValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaBValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaBValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaBValueSce.Value);
                        }
                    }
                    else if (count == 2)
                    {
                        if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaCValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaCValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Primary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1NegDeltaCValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum1PosDeltaCValueSce.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCI)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaCValueSci.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaCValueSci.Value);
                        }
                        else if (condition == ObservationCondition.Secondary && specularComponent == SpecularComponentEnum.SCE)
                        {
                            lower = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2NegDeltaCValueSce.Value, -1);
                            upper = this.GetReadValue(listItemCode, tdrCommand.Recv_Illum2PosDeltaCValueSce.Value);
                        }
                    }
                }

                // Each bound is enabled on its own, so a tolerance can have only a lower or only
                // an upper limit when the other raw field is zero.
                upperLowerToleranceBuilder.Lower.Enabled = this.GetEnabled(lower);
                upperLowerToleranceBuilder.Lower.Value = lower;
                upperLowerToleranceBuilder.Upper.Enabled = this.GetEnabled(upper);
                upperLowerToleranceBuilder.Upper.Value = upper;

                // Each enabled bound adds one to the count, giving 2 when both limits are nonzero.
                if (upperLowerToleranceBuilder.Lower.Enabled == true)
                {
                    enableCount++;
                }

                if (upperLowerToleranceBuilder.Upper.Enabled == true)
                {
                    enableCount++;
                }
            }

            return enableCount;
        }

        /// <summary>
        /// Gets the enabled.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value is not zero, <c>false</c> otherwise.</returns>
        [DradeVio.Welrevel.Libs.Core.LoggerService.Log(LogoutputOption.Trace)]
        private bool GetEnabled(double value)
        {
            // Zero is the only disabling value; negative lower bounds such as -1.5 still count as
            // enabled.
            if (value == 0) return false;
            return true;
        }

        /// <summary>
        /// Gets the read value.
        /// </summary>
        /// <param name="listItemCode">The list item code.</param>
        /// <param name="value">The raw value read from the sensor.</param>
        /// <param name="code">The sign to apply.</param>
        /// <returns>System.Double.</returns>
        private double GetReadValue(ListItemCode listItemCode, int value, int code = 1)
        {
            // The integer is widened to decimal so the division by 10 or 1000 is exact before the
            // single conversion to double, e.g. 25 / 10m gives exactly 2.5.
            decimal readValue = value;
            // These two item codes use a finer scale: a raw 25 becomes 0.025, or -0.025 when code
            // is -1.
            if ((int)listItemCode == -1302 || (int)listItemCode == -1303)
            {
                return (double)(readValue / 1000m * code);
            }

            // All other item codes use one decimal place: raw 123 gives 12.3, and with code -1
            // gives -12.3.
            return (double)(readValue / 10m * code);
        }

        /// <summary>
        /// Method WriteTargetMain
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="targetNumber">The target number.</param>
        /// <param name="parametricCoefficientCollection">The parametric coefficient collection.</param>
        [DradeVio.Welrevel.Libs.Core.LoggerService.Log(LogoutputOption.Trace)]
        private void WriteTargetMain(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // The property command goes out first with the tolerances, geometry, UV condition and
            // target name, before any data command for the same target number.
            this.ExecuteTdsPropertyCommand(target.Tolerances, targetNumber, this.GetGeometry(target.Data), this.GetUvCondition(target.Data), target.Data.Colors.Count() > 0 ? TDS_ReflectanceColorEnum.Reflectance : TDS_ReflectanceColorEnum.Color, target.Name.Value);

            //Spectrum Data Setting
            // ･測定データ内に存在するデータの数だけ設定コマンドを送信する
            var converter = new CmmisdkDataBuilder();
            // Spectra take precedence: when the target has any spectrum, the colorimetric branch
            // is skipped even if colors are also present.
            if (target.Data.Spectrums.Count() > 0)
            {
                // The first command sent for this target carries index 2 and every later one
                // carries 3; the same rule is used in the colorimetric branch.
                int targetIndex = 2;
                foreach (var spectrum in target.Data.Spectrums)
                {
                    var command = new TDS_Spectrum_Commnad();
                    command.Send_TargetIndex.Value = targetIndex;
                    targetIndex = 3;

                    double[] sampleData;
                    // Each spectrum is resampled from 360 to 740 in steps of 10, and one
                    // reflectance slot is written per returned sample, so the command's
                    // Send_ReflectanceData must have at least as many slots as the converter
                    // returns.
                    converter.ConvertSpectrumData(spectrum, ((Wavelength)360, (Wavelength)740, (Wavelength)10), out sampleData);

                    for (int i = 0; i < sampleData.Length; ++i)
                    {
                        double value = sampleData[i];
                        // Exact zero samples are sent as 0.01, so the device never receives a
                        // reflectance of zero; all other values, including negatives, pass through
                        // unchanged.
                        if (value == 0)
                        {
                            command.Send_ReflectanceData[i].Value = 0.01;
                        }
                        else
                        {
                            command.Send_ReflectanceData[i].Value = value;
                        }
                    }

                    // The command is executed and its response code checked before the next
                    // spectrum, so commands reach the device one at a time and in enumeration
                    // order.
                    this._serialCommandRunner.Execute(command);
                    this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }

            //Colorimetric Data Setting
            // ･測定データ内に存在するデータの数だけ設定コマンドを送信する
            // ･複数のColorが設定された場合は、最初の単一データ（配列）を送信する
            else if (target.Data.Colors.Count() > 0)
            {
                int targetIndex = 2;
                foreach (var data in target.Data.Colors)
                {
                    // One colorimetric command is built per entry in Colors, and each entry is
                    // itself a sequence of color readings.
                    var command = new TDS_Colorimetric_Command();
                    command.Send_TargetIndex.Value = targetIndex;
                    targetIndex = 3;
                    // The first reading sets the command-wide color space and observer; an empty
                    // entry would make First throw InvalidOperationException, and a color space or
                    // observer missing from the lookup tables would throw KeyNotFoundException.
                    var rowdata = data.First();
                    command.Send_ColorSpace.Value = this._colorSpaceToTdsDispCondColorSpace[rowdata.OriginalColorSpace];
                    command.Send_DispCondObs.Value = this._observerToTdsDispCondObs[rowdata.Observer];
                    // The second light slot is cleared and given D50 up front, so an entry with
                    // only one reading sends zeros under D50 for light 2.
                    command.Send_Light2ColorValue1.Value = 0;
                    command.Send_Light2ColorValue2.Value = 0;
                    command.Send_Light2ColorValue3.Value = 0;
                    command.Send_DispCondIll2.Value = this._illuminantToTdsDispCondIll[IlluminantEnum.D50];

                    // index is 1-based and gives the reading's position within the entry: the
                    // first fills light 1, the second fills light 2, and any further readings are
                    // converted but not sent.
                    int index = 1;
                    foreach (var colorData in data)
                    {
                        // Readings start as X, Y, Z and are only replaced when their own color
                        // space is Lab or Hunter_Lab; readings in any other space are sent as raw
                        // XYZ.
                        double value1 = colorData.X;
                        double value2 = colorData.Y;
                        double value3 = colorData.Z;
                        if (colorData.OriginalColorSpace == ColorSpaceEnum.Lab)
                        {
                            ColorimetricConverter.ConvertXyzToLab(colorData, out value1, out value2, out value3);
                        }
                        else if (colorData.OriginalColorSpace == ColorSpaceEnum.Hunter_Lab)
                        {
                            ColorimetricConverter.ConvertXyzToHunterLab(colorData, out value1, out value2, out value3);
                        }

                        switch (index)
                        {
                            case 1:
                                command.Send_Light1ColorValue1.Value = value1;
                                command.Send_Light1ColorValue2.Value = value2;
                                command.Send_Light1ColorValue3.Value = value3;
                                // Each light slot also carries its own reading's illuminant, which
                                // for slot 2 replaces the D50 default set above.
                                command.Send_DispCondIll1.Value = this._illuminantToTdsDispCondIll[colorData.Illuminant];
                                break;
                            case 2:
                                command.Send_Light2ColorValue1.Value = value1;
                                command.Send_Light2ColorValue2.Value = value2;
                                command.Send_Light2ColorValue3.Value = value3;
                                command.Send_DispCondIll2.Value = this._illuminantToTdsDispCondIll[colorData.Illuminant];
                                break;
                            default:
                                break;
                        }

                        index++;
                    }

                    // As with spectra, each colorimetric command is executed and validated before
                    // the next entry is processed.
                    this._serialCommandRunner.Execute(command);
                    this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }

            //EnvironmentCondition ColorSpaceがLab-CIE00,LCh-CIE00の場合のみ色差計算式係数データを送信する
            var environmentCondition = GetEnvironmentConditionMain(1);
            // The condition is read with argument 1 after the data commands, and the coefficients
            // are written only for the two CIE00 color spaces; for any other color space,
            // parametricCoefficientCollection is not used.
            if (environmentCondition.ColorSpace == EnvironmentCondition_ColorSpaceEnum.Lab_CIE00 ||
                environmentCondition.ColorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CIE00)
            {
                this.WriteParametricCoefficient(target.Tolerances, parametricCoefficientCollection);
            }
        }

        #endregion
    }
}
