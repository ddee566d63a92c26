/*
 * Copies a target's stored data back to the instrument and supplies the helpers that surround it:
 * comment dates, the text encoding, colour-difference weights. UpdateTargetMain reads environment
 * condition 1, then sends a TDR request for the target. It passes the returned specular, UV and
 * reflectance/colour settings to the TDS property step and re-sends each data entry as a TDS
 * spectrum or colorimetric command. When environment 1 uses a CIE00 colour space it then writes
 * the first parametric coefficient set with IPS. CreateCalcColorParameters builds ΔE weights; for
 * ΔE00 it reads them through GetIprCommand, which keeps one IPR response per specular component in
 * _iprCommandCacheTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core.QC;
using System.Text.RegularExpressions;
using System.Globalization;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Abstract CM2600dシリーズクラス。
    /// 継承先のセンサーで実装メソッドが異なるメソッドのみを実装している
    /// </summary>
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor
    {
        /// <summary>
        /// ターゲットデータの更新メソッド。
        /// </summary>
        /// <param name="targetNumber">ターゲットナンバー</param>
        /// <param name="name">ターゲット名</param>
        /// <param name="bankToleranceCollection">バンク許容差</param>
        /// <param name="parametricCoefficientCollection">パラメトリック係数</param>
        private void UpdateTargetMain(int targetNumber, string name, BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            //ターゲットDataコマンドの実行
            var environment = GetEnvironmentConditionMain(1);
            // The command is built with the firmware version. Only the target number is sent, and
            // every value used below comes back in its Recv_ fields.
            var tdrCommand = new TDR_Command(_info.FirmwareVersion);
            tdrCommand.Send_TargetNo.Value = targetNumber;
            // The lambda hands the retry helper the current response code as ASCII text after each
            // attempt. The final code is checked once more just below, after the retries end.
            ExecuteForVariableResponseCountCommandWithRetry(tdrCommand,
                () => tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII), 0);
            CommandResponseValidate(
                tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            //ターゲットPropertyコマンドの実行
            ExecuteTdsPropertyCommand(bankToleranceCollection, targetNumber,
                (TDS_SpecularComponentEnum)tdrCommand.Recv_SpecularComponent.Value,
                (TDS_MeasUVEnum)tdrCommand.Recv_MeasUV.Value,
                (TDS_ReflectanceColorEnum)tdrCommand.Recv_ReflectanceColor.Value, name);

            // Only Reflectance and Color send per-entry data. Any other value sends nothing here
            // but still reaches the coefficient step at the end.
            if (tdrCommand.Recv_ReflectanceColor.Value == TDR_ReflectanceColorEnum.Reflectance)
            {
                // Data entries go to target indices starting at 2, so entry i goes to index i + 2.
                // For example, DataCount 3 fills indices 2, 3 and 4. The colorimetric branch uses
                // the same rule.
                var targetIndex = 2;
                for (var i = 0; i < tdrCommand.DataCount; i++)
                {
                    //ターゲットSpectrumの実行
                    var tdsSpectrumCommand = new TDS_Spectrum_Commnad();
                    tdsSpectrumCommand.Send_TargetIndex.Value = targetIndex;
                    // Copies the 39 reflectance values of entry i, with j from 0 to 38, into one
                    // spectrum command.
                    for (var j = 0; j < 39; j++)
                    {
                        tdsSpectrumCommand.Send_ReflectanceData[j].Value = tdrCommand.RefValue(i, j);
                    }

                    // Each spectrum command runs once without retry. It is validated before the
                    // next entry, so a rejected entry stops the loop and leaves later entries
                    // unsent.
                    _serialCommandRunner.Execute(tdsSpectrumCommand);
                    CommandResponseValidate(
                        tdsSpectrumCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    targetIndex++;
                }
            }
            else if (tdrCommand.Recv_ReflectanceColor.Value == TDR_ReflectanceColorEnum.Color)
            {
                //ターゲットColorimetricの実行
                var tdsColorimetricCommand = new TDS_Colorimetric_Command();
                // One command object serves all entries. Each pass overwrites the index, the six
                // colour values, the colour space, both illuminants and the observer before
                // sending.
                for (var i = 0; i < tdrCommand.DataCount; i++)
                {
                    tdsColorimetricCommand.Send_TargetIndex.Value = i + 2;
                    tdsColorimetricCommand.Send_Light1ColorValue1.Value = tdrCommand.Recv_Light1Color1.Value(i);
                    tdsColorimetricCommand.Send_Light1ColorValue2.Value = tdrCommand.Recv_Light1Color2.Value(i);
                    tdsColorimetricCommand.Send_Light1ColorValue3.Value = tdrCommand.Recv_Light1Color3.Value(i);
                    tdsColorimetricCommand.Send_Light2ColorValue1.Value = tdrCommand.Recv_Light2Color1.Value(i);
                    tdsColorimetricCommand.Send_Light2ColorValue2.Value = tdrCommand.Recv_Light2Color2.Value(i);
                    tdsColorimetricCommand.Send_Light2ColorValue3.Value = tdrCommand.Recv_Light2Color3.Value(i);
                    // These casts convert TDR enum values into TDS enum types by their underlying
                    // numbers, so the two enums must keep matching values.
                    tdsColorimetricCommand.Send_ColorSpace.Value =
                        (TDS_DispCondColorSpaceEnum)tdrCommand.Recv_ColorSpace.Value(i);
                    tdsColorimetricCommand.Send_DispCondIll1.Value =
                        (TDS_DispCondIllEnum)tdrCommand.Recv_illuminant1.Value(i);
                    tdsColorimetricCommand.Send_DispCondIll2.Value =
                        (TDS_DispCondIllEnum)tdrCommand.Recv_illuminant2.Value(i);
                    tdsColorimetricCommand.Send_DispCondObs.Value =
                        (TDS_DispCondObsEnum)tdrCommand.Recv_CondObs.Value(i);

                    _serialCommandRunner.Execute(tdsColorimetricCommand);
                    CommandResponseValidate(
                        tdsColorimetricCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }

            // Uses the environment read before the TDR request. Only the two CIE00 colour spaces
            // lead to a parametric coefficient write.
            if (environment.ColorSpace == EnvironmentCondition_ColorSpaceEnum.Lab_CIE00 ||
                environment.ColorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CIE00)
            {
                //バンク許容差の設定
                WriteParametricCoefficient(bankToleranceCollection, parametricCoefficientCollection);
            }
        }


        /// <summary>
        /// コメント文字列から日時を取得する
        /// </summary>
        /// <param name="comment">コメント文字列</param>
        /// <param name="dateTime">取得した日時</param>
        /// <returns>取得成功：True、取得失敗：False</returns>
        private bool GetDateTime(string comment, out DateTime dateTime)
        {
    	    // Becomes true only when a date is actually parsed from the comment.
    	    bool ret = false;

            // Firmware older than the constructed version never reads a date from the comment.
            if (_info.FirmwareVersion.CompareTo(new DeviceFirmwareVersion(1, 30, 0, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(4208))) < 0)

            {
                //Ver1.3.0.xの場合は現在日時
                dateTime = DateTime.Now;
                ret = false;//日時を取得しておらず、現在日時を取得したのでfalseを返す
            }
            else
            {
                //Ver1.3.0.x以降の場合はコメントから取得
                ret = ConvertDateTime(comment, out dateTime);

                // A failed parse still yields a usable time, DateTime.Now, but the method keeps
                // returning false so the caller can tell the time was not found.
                if (!ret)
                {
                    //Ver1.3.0.x以降で日時を取得できなかった場合は現在日時
                    dateTime = DateTime.Now;
                }
            }

            return ret;
        }

        /// <summary>
        /// ターゲットと言語設定を取得するメソッド
        /// </summary>
        /// <returns>取得成功：TLR_Command、取得失敗：null</returns>
        private TLR_Command GetTargetAndLanguage()
        {
            //Tlr実行
            var tlrCommand = new TLR_Command(_info.FirmwareVersion);
            // Unlike TDR, this uses the fixed-response retry helper, with the same response-code
            // callback.
            ExecuteCommandWithRetry(tlrCommand,
                () => tlrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII), 0);
            CommandResponseValidate(
                tlrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Callers read the target and language values from this command's Recv_ fields.
            return tlrCommand;
        }

        /// <summary>
        /// コメントから日時変換を行う
        /// </summary>
        /// <param name="comment">コメント文字列</param>
        /// <param name="dateTime">変換した日時</param>
        /// <returns>変換成功：True、変換失敗：False</returns>
        private bool ConvertDateTime(string comment, out DateTime dateTime)
        {
            // If no pattern below matches, both strings stay empty, TryParseExact fails, and the
            // method returns false with dateTime left at its default.
            string source_datetime = string.Empty;
            string parse_datetime = string.Empty;

            // Patterns are tried in order: year-first with slashes, then the 年月日 form, then
            // month-first. Every pattern requires a year beginning with 20.
            if (Regex.IsMatch(comment, @"(20\d{2}[/]\d{2}[/]\d{2})"))  //xxxx/xx/xxの一致を判定
            {
                if (_sensorLanguage == CM2600dConst.CM2600dSensorLanguageEnum.Japanese) //日本語の場合
                {
                    // Match returns the first occurrence. For "2023/05/11 2024/01/01" this is
                    // "2023/05/11".
                    source_datetime = Regex.Match(comment, @"(20\d{2}[/]\d{2}[/]\d{2})").Value;
                    // The escaped slash must match a literal '/'. A digit match such as
                    // "2023/13/40" still fails here, because month 13 is invalid.
                    parse_datetime = @"yyyy\/MM\/dd";
                }
                else //日本語以外の場合
                {
                    source_datetime = Regex.Match(comment, @"(20\d{2}[/]\d{2}[/]\d{2})").Value;
                    // Outside Japanese, a yyyy/xx/xx date is also read as year/month/day, so
                    // "2023/05/11" becomes 11 May 2023.
                    parse_datetime = @"yyyy\/MM\/dd";
                }
            }
            else if (Regex.IsMatch(comment, @"(20\d{2}[年]\d{1,2}[月]\d{1,2}[日])"))     //xxxx年xx月xx日の一致を判定
            {
                source_datetime = Regex.Match(comment, @"(20\d{2}[年]\d{1,2}[月]\d{1,2}[日])").Value;
                // Single M and d accept one- or two-digit parts. For example, "2023年5月1日" parses
                // to 1 May 2023.
                parse_datetime = "yyyy年M月d日";
            }
            else if (Regex.IsMatch(comment, @"(\d{2}[/]\d{2}[/]20\d{2})"))  //xx/xx/xxxxの場合はアメリカ月日年と判断
            {
                source_datetime = Regex.Match(comment, @"(\d{2}[/]\d{2}[/]20\d{2})").Value;
                // "05/11/2023" parses as 11 May 2023. A day-first date such as "25/12/2023" fails
                // because 25 is not a month.
                parse_datetime = @"MM\/dd\/yyyy";
            }

            return DateTime.TryParseExact(source_datetime, parse_datetime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime);
        }

        /// <summary>
        /// センサー送信用の日付コメントのバイト配列を取得
        /// </summary>
        /// <param name="value">日付文字列</param>
        /// <param name="maxLength">最大バイト数</param>
        /// <returns>送信用のバイト配列</returns>
        private byte[] GetSendComment(string value, int maxLength)
        {
            // PadRight fills with spaces up to maxLength, and longer text is cut back to it, so
            // the string is always exactly maxLength characters. The byte count then depends on
            // the encoding GetEncoding returns.
            var formattedValue = value.PadRight(maxLength);
            if (formattedValue.Length > maxLength)
            {
                formattedValue = formattedValue.Substring(0, maxLength);
            }
            return GetEncoding().GetBytes(formattedValue);
        }

        /// <summary>
        /// センサー言語に従って、エンコードの取得を行う
        /// </summary>
        /// <returns>センサー言語に対応するエンコード</returns>
        private Encoding GetEncoding()
        {
            // Starts from the Japanese encoding, and any other sensor language replaces it below.
            var encoding = Encoding.GetEncoding(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5008)); //日本語

            if (_sensorLanguage != CM2600dConst.CM2600dSensorLanguageEnum.Japanese)
            {
                encoding = Encoding.GetEncoding(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(5030)); //英語
            }

            return encoding;
        }

        /// <summary>
        /// バンク許容差測定値パラメトリック係数（規格内/外判定用）を設定するメソッド
        /// </summary>
        /// <param name="bankToleranceCollection">バンク許容差</param>
        /// <param name="parametricCoefficientCollection">パラメトリック係数コレクション</param>
        private void WriteParametricCoefficient(BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            var list = new List<IPS_SpecularComponentEnum>();

            // Exactly one key sends only that trait, and a single key that is neither Sci nor Sce
            // sends nothing. Zero keys, or two or more, send both Sci and Sce.
            if (bankToleranceCollection.Keys.Count() == 1)
            {
                var trait = bankToleranceCollection.Keys.FirstOrDefault();
                if (GroupTrait.Sci.Equals(trait))
                {
                    list.Add(IPS_SpecularComponentEnum.Sci);
                }
                else if (GroupTrait.Sce.Equals(trait))
                {
                    list.Add(IPS_SpecularComponentEnum.Sce);
                }
            }
            else
            {
                list.Add(IPS_SpecularComponentEnum.Sci);
                list.Add(IPS_SpecularComponentEnum.Sce);
            }

            foreach (var specular in list)
            {
                var cm2600dIpsCommand = new IPS_Command();
                // Environment 1 matches the environment read in UpdateTargetMain and the one
                // queried by GetIprCommand.
                cm2600dIpsCommand.Send_EnvironmentNo.Value = 1;
                cm2600dIpsCommand.Send_SpecularComponent.Value = specular;
                cm2600dIpsCommand.Send_Kind.Value = IPS_KindEnum.Cie00;
                // Only the first coefficient set is used, and the same L, C and H values go out
                // for both Sci and Sce.
                var parametricCoefficient = parametricCoefficientCollection.FirstOrDefault().Value;
                cm2600dIpsCommand.Send_Parameterl.Value = parametricCoefficient.ParametricCoefficientL;
                cm2600dIpsCommand.Send_Parameterc.Value = parametricCoefficient.ParametricCoefficientC;
                cm2600dIpsCommand.Send_Parameterh.Value = parametricCoefficient.ParametricCoefficientH;

                // Sent once without retry. A rejected Sci write is validated before the Sce write
                // is attempted.
                _serialCommandRunner.Execute(cm2600dIpsCommand);
                CommandResponseValidate(
                    cm2600dIpsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }
        }

        /// <summary>
        /// 色計算パラメータ用の<see cref="CalcColorParameterCollection"/>を取得する。
        /// IPRコマンドを呼び出して取得する。
        /// </summary>
        /// <param name="itemCode">アイテムコード</param>
        /// <param name="colorSpace">色空間</param>
        /// <param name="groupTrait">Traitプロパティ</param>
        /// <param name="measuredData">測定データ</param>
        /// <returns>色計算パラメータ用の<see cref="CalcColorParameterCollection"/></returns>
        private CalcColorParameterCollection CreateCalcColorParameters(ListItemCode itemCode,
            EnvironmentCondition_ColorSpaceEnum colorSpace,
            GroupTrait groupTrait, MeasuredData measuredData)
        {
            // CMC weights are chosen locally. Any colour space other than LCh_CMC2_1 falls to the
            // 1:1 weights.
            if (itemCode == ListItemCode.CMC_lc)
            {
                var list = new List<CalcColorParameter>();
                // The instrument keeps no CMC coefficients: the colour space sets l:c, so LCh_CMC2_1
                // gives L=2.0 and C=1.0 and LCh_CMC1_1 gives 1.0 for both. CMC has no H parameter.
                if (colorSpace == EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1)
                {
                    list.Add(new CalcColorParameter(CalcColorParameterEnum.L, 2.0));
                    list.Add(new CalcColorParameter(CalcColorParameterEnum.C, 1.0));
                }
                else
                {
                    list.Add(new CalcColorParameter(CalcColorParameterEnum.L, 1.0));
                    list.Add(new CalcColorParameter(CalcColorParameterEnum.C, 1.0));
                }

                return new CalcColorParameterCollection(list);
            }

            // ΔE94 uses fixed weights of 1.0 for L, C and H without querying the instrument.
            if (itemCode == ListItemCode.Delta_E94)
            {
                return new CalcColorParameterCollection(new List<CalcColorParameter>()
                {
                    new CalcColorParameter(CalcColorParameterEnum.L, 1.0),
                    new CalcColorParameter(CalcColorParameterEnum.C, 1.0),
                    new CalcColorParameter(CalcColorParameterEnum.H, 1.0)
                });
            }

            // Only ΔE00 reads weights from the instrument.
            if (itemCode == ListItemCode.Delta_E00)
            {
                // Sci is the default. It stays when the trait is none of the three checked values,
                // or when NoTrait finds no specular property in the data.
                var specularComponent = IPR_SpecularComponentEnum.Sci;
                if (groupTrait.Equals(GroupTrait.Sci))
                {
                    specularComponent = IPR_SpecularComponentEnum.Sci;
                }
                else if (groupTrait.Equals(GroupTrait.Sce))
                {
                    specularComponent = IPR_SpecularComponentEnum.Sce;
                }
                else if (groupTrait.Equals(GroupTrait.NoTrait))
                {
                    // Traitがなかった時に測定データにSCI/SCEの情報があったらその情報を使う（基準値モード対応）
                    var dataAnalyzer = new GeneralMeasuredDataAnalyzer();
                    var properties = dataAnalyzer.GetProperties<SpecularComponent>(measuredData,
                        PropertyCode.SpecularComponent);
                    // Only the first specular property counts. SCI selects Sci, and any other
                    // value selects Sce.
                    if (properties.Any())
                    {
                        if (properties.First() == Libs.Core.Property.SpecularComponent.SCI)
                        {
                            specularComponent = IPR_SpecularComponentEnum.Sci;
                        }
                        else
                        {
                            specularComponent = IPR_SpecularComponentEnum.Sce;
                        }
                    }
                }

                // Repeated ΔE00 calls reach the serial port at most once per specular component
                // while its cache entry exists.
                var cm2600dIprCommand = GetIprCommand(specularComponent);

                return new CalcColorParameterCollection(new List<CalcColorParameter>()
                {
                    new CalcColorParameter(CalcColorParameterEnum.L,
                        cm2600dIprCommand.Recv_Parameterl.Value),
                    new CalcColorParameter(CalcColorParameterEnum.C,
                        cm2600dIprCommand.Recv_Parameterc.Value),
                    new CalcColorParameter(CalcColorParameterEnum.H,
                        cm2600dIprCommand.Recv_Parameterh.Value)
                });
            }

            // Any other item code gets an empty collection, meaning no weights.
            return new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>());
        }

        /// <summary>
        /// IPRコマンドを取得する。引数に応じてキャッシュを作成する。
        /// </summary>
        /// <param name="specularComponent">正反射光成分設定</param>
        /// <returns>IPR_Commandインスタンス</returns>
        private IPR_Command GetIprCommand(IPR_SpecularComponentEnum specularComponent)
        {
            // The cache key is the enum's integer value. This method does not refresh an existing
            // entry, so coefficients written later by WriteParametricCoefficient are not re-read
            // here.
            IPR_Command cm2600dIprCommand;
            // キャッシュが存在する場合はキャッシュから取得する
            if (_iprCommandCacheTable.ContainsKey((int)specularComponent))
            {
                cm2600dIprCommand = _iprCommandCacheTable[(int)specularComponent];
            }
            else
            {
                cm2600dIprCommand = new IPR_Command();
                cm2600dIprCommand.Send_EnvironmentNo.Value = 1;
                cm2600dIprCommand.Send_SpecularComponent.Value = specularComponent;
                // The request always asks for the CIE00 parameters of environment 1: ΔE00 and
                // ReadParametricCoefficients use them.
                cm2600dIprCommand.Send_Kind.Value = IPR_KindEnum.Cie00;
                _serialCommandRunner.Execute(cm2600dIprCommand);
                CommandResponseValidate(
                    cm2600dIprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Stored only after CommandResponseValidate returns, so the cache holds only
                // responses that passed that check.
                _iprCommandCacheTable.Add((int)specularComponent, cm2600dIprCommand);
            }

            return cm2600dIprCommand;
        }
    }
}
