/*
 * Builds automatic names for data from a format string with placeholders: $N for a five-digit
 * index and $Y, $M, $D, $h, $m, $s for date and time parts. Each instance has one of three modes.
 * INDEX fills only $N, DATE fills the date parts into the current culture's pattern, and USER
 * fills both into Format. Instances come only from the factory methods, DeepClone and FromDTO. A
 * PropertyChanged handler on the instance itself keeps Length in step with Format.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Dataの自動命名ルールを保持するクラス。
    /// </summary>
    public class AutoNamingData : BindableBase
    {
        /// <summary>
        /// Bounds for Index. IncrementIndex wraps from 99999 back to 1, and 99999 is the largest
        /// value that fits the five digits that "D5" pads to.
        /// </summary>
        public static readonly int _maxIndex = 99999;
        public static readonly int _minIndex = 1;

        /// <summary>
        /// データの自動命名のモードの列挙
        /// </summary>
        public enum AutoNamingMode
        {
            INDEX,
            DATE,
            USER
        }
        private AutoNamingMode _autoNamingMode;
        private int _length;
        private string _format;
        private int _index;

        private readonly int maxlength = DataName.MAX_LENGTH;
        private static readonly string DataIndexFormat = "Data #$N";

        /// <summary>
        /// 言語ごとの日付フォーマット
        /// $Y: 年, $M: 月, $D: 日, $h: 時, $m: 分, $s: 秒 を表す。
        /// Keyの検討はCultureInfo.CurrentCulture.TextInfo.CultureNameから取得している
        /// </summary>
        private static readonly Dictionary<string, string> _dateFormatTable = new Dictionary<string, string>
        {
            { "ja-JP", "$Y/$M/$D - $h:$m:$s" },
            { "zh-CN", "$Y/$M/$D - $h:$m:$s" },
            { "zh-TW", "$Y/$M/$D - $h:$m:$s" },
            { "ko-KR", "$Y-$M-$D - $h:$m:$s" },
            { "en-US", "$M/$D/$Y - $h:$m:$s" },
            { "de-DE", "$D.$M.$Y - $h:$m:$s" },
            { "tr-TR", "$D.$M.$Y - $h:$m:$s" },
            { "ru-RU", "$D.$M.$Y - $h:$m:$s" },
            { "pl-PL", "$D.$M.$Y - $h:$m:$s" },
            { "fr-FR", "$D/$M/$Y - $h:$m:$s" },
            { "es-ES", "$D/$M/$Y - $h:$m:$s" },
            { "it-IT", "$D/$M/$Y - $h:$m:$s" },
            { "pt-PT", "$D/$M/$Y - $h:$m:$s" },
        };

        /// <summary>
        /// Make this instance from paramater.
        /// </summary>
        private AutoNamingData(AutoNamingMode mode, string format, int index = 1)
        {
            // Format and Index are set before the handler below is attached, so Length has to be
            // computed here explicitly. After that, the handler recomputes it whenever Format
            // changes.
            Format = format;
            Index = index;
            RefreshFromFormatLength();
            // The mode has no property and stays fixed for the life of the instance.
            _autoNamingMode = mode;

            PropertyChanged += PropertyChanged_This;
        }

        /// <summary>
        /// フォーマットの長さ。
        /// </summary>
        public int Length
        {
            get => _length;
            set => SetProperty(ref _length, value);
        }

        /// <summary>
        /// Get or Set automatic naming rules.
        /// </summary>
        public string Format
        {
            get => _format;
            set => SetProperty(ref _format, value);
        }

        /// <summary>
        /// Get or Set automatic naming index.
        /// </summary>
        public int Index
        {
            get => _index;
            set => SetProperty(ref _index, value);
        }

        public int MaxIndex => _maxIndex;

        public int MinIndex => _minIndex;

        /// <summary>
        /// Create a clone of the instance.
        /// </summary>
        public AutoNamingData DeepClone()
        {
            // Copies the mode, Format and Index into a new instance, which gets its own handler
            // and a freshly computed Length.
            return new AutoNamingData(_autoNamingMode, Format, Index);
        }

        /// <summary>
        /// Format's length once $N and $Y are widened to their output sizes of 5 and 4 characters.
        /// The other placeholders are two characters and produce two digits, so they need no
        /// adjustment. Example: "Data #$N" is 8 characters long and its RealLength is 11.
        /// </summary>
        public int RealLength => Format.Replace("$N", "00000").Replace("$Y", "0000").Length;

        public static AutoNamingData CreateAutoNamingDataToDataIndexFormat()
        {
            return new AutoNamingData(AutoNamingMode.INDEX, DataIndexFormat);
        }

        public static AutoNamingData CreateAutoNamingDataToDataDateFormat()
        {
            // The DATE format is fixed when the instance is created, from the current culture.
            // Under en-US it is "Data $M/$D/$Y - $h:$m:$s".
            return new AutoNamingData(AutoNamingMode.DATE, CreateDateFormat());
        }

        public static AutoNamingData CreateAutoNamingDataToDataUserFormat()
        {
            return new AutoNamingData(AutoNamingMode.USER, CreateUserFormat());
        }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException. Only version 1 is read, and other
        /// versions throw NotImplementedException.
        /// </summary>
        public static AutoNamingData FromDTO(IAutoNamingDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("Because Dto is Null, I can not convert it to Model.", "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get automatic naming string.
        /// </summary>
        /// <param name="measuredDate"></param>
        public string GetName(string measuredDate)
        {
            // GetName never changes Index; IncrementIndex is the only method here that advances
            // it.
            string name = string.Empty;

            // measureDateの型変換に失敗した場合は現在日時を使用
            if(!DateTimeOffset.TryParse(measuredDate, out DateTimeOffset date))
            {
                // An unparsable or null measuredDate falls back to the current local time.
                date = DateTimeOffset.Now;
            }

            // Each mode has its own builder, and a mode outside the three cases leaves the name
            // empty. Example in INDEX mode with "Data #$N" and Index 7: "Data #00007".
            if (_autoNamingMode == AutoNamingMode.INDEX)
            {
                name = CreateNameToIndexFormat();
            }
            else if(_autoNamingMode == AutoNamingMode.DATE)
            {
                name = CreateNameToDateFormat(date);
            }
            else if(_autoNamingMode == AutoNamingMode.USER)
            {
                name = CreateNameToUserFormat(date);
            }

            return name;
        }

        public void IncrementIndex()
        {
            // Only a format containing $N advances, so a format without it, such as the DATE one,
            // keeps its Index. Index 5 becomes 6, and 99999 wraps to 1.
            if (Format.Contains("$N"))
            {
                Index = Index < MaxIndex ? ++Index : 1;
            }
        }

        public IAutoNamingDataDTO ToDTO()
        {
            return new AutoNamingDataDTO_V1(Format, Index, _autoNamingMode);
        }
        
        private static string CreateDateFormat()
        {
            // Uses the en-US format when the current culture is not listed in the table.
            return "Data " + GetCultureDateFormat();
        }

        private static string CreateUserFormat()
        {
            return "Data $N " + GetCultureDateFormat();
        }

        private static string GetCultureDateFormat()
        {
            // Keys are culture names such as "ja-JP". A culture not in the table falls back to the
            // en-US pattern.
            return _dateFormatTable.TryGetValue(CultureInfo.CurrentCulture.TextInfo.CultureName, out string format)
                ? format
                : _dateFormatTable["en-US"];
        }

        /// <summary>
        /// Requires the concrete AutoNamingDataDTO_V1; any other class throws
        /// InvalidReadDataApplicationException.
        /// </summary>
        private static AutoNamingData FromDTO_V1(IAutoNamingDataDTO dto)
        {
            if (dto is AutoNamingDataDTO_V1 dtoV1)
            {
                return new AutoNamingData(dtoV1.AutoNamingMode, dtoV1.Format, dtoV1.Index);
            }
            throw new InvalidReadDataApplicationException("FromDTO Invalid Cast", "");
        }

        /// <summary>
        /// 命名を取得。
        /// </summary>
        private string CreateNameToIndexFormat()
        {
            return new StringBuilder(Format).Replace("$N", Index.ToString("D5")).ToString();
        }

        /// <summary>
        /// Fills in the pattern from CreateDateFormat, which reads the current culture on each
        /// call, rather than Format. It uses the offset's DateTime, which is the clock time as
        /// given and not converted to local time. The year is not padded, and month through seconds
        /// are two digits, so month 3 becomes "03".
        /// </summary>
        private string CreateNameToDateFormat(DateTimeOffset dateTimeOffset)
        {
            return new StringBuilder(CreateDateFormat()).Replace("$Y", dateTimeOffset.DateTime.Year.ToString())
                                                        .Replace("$M", dateTimeOffset.DateTime.Month.ToString("00"))
                                                        .Replace("$D", dateTimeOffset.DateTime.Day.ToString("00"))
                                                        .Replace("$h", dateTimeOffset.DateTime.Hour.ToString("00"))
                                                        .Replace("$m", dateTimeOffset.DateTime.Minute.ToString("00"))
                                                        .Replace("$s", dateTimeOffset.DateTime.Second.ToString("00"))
                                                        .ToString();
        }

        /// <summary>
        /// Makes the same date replacements as the DATE builder plus $N, applied to this instance's
        /// Format. Example: "Data $N $M/$D/$Y - $h:$m:$s" with Index 12 begins "Data 00012 ".
        /// </summary>
        private string CreateNameToUserFormat(DateTimeOffset dateTimeOffset)
        {
            return new StringBuilder(Format).Replace("$N", Index.ToString("D5"))
                                            .Replace("$Y", dateTimeOffset.DateTime.Year.ToString())
                                            .Replace("$M", dateTimeOffset.DateTime.Month.ToString("00"))
                                            .Replace("$D", dateTimeOffset.DateTime.Day.ToString("00"))
                                            .Replace("$h", dateTimeOffset.DateTime.Hour.ToString("00"))
                                            .Replace("$m", dateTimeOffset.DateTime.Minute.ToString("00"))
                                            .Replace("$s", dateTimeOffset.DateTime.Second.ToString("00"))
                                            .ToString();
        }

        /// <summary>
        /// Call when Format is changed.
        /// </summary>
        private void PropertyChanged_This(object sender, System.ComponentModel.PropertyChangedEventArgs arg)
        {
            // Only a change to Format triggers a recompute. Length's own change notification also
            // reaches this handler and is ignored.
            if (arg.PropertyName == "Format")
            {
                RefreshFromFormatLength();
            }
        }

        private void RefreshFromFormatLength()
        {
            // The room left for the format text: MAX_LENGTH minus the extra characters the
            // placeholders add. For "Data #$N" that is MAX_LENGTH - (11 - 8) = MAX_LENGTH - 3. For
            // a date pattern with one $Y it is MAX_LENGTH - 2.
            Length = maxlength - (RealLength - Format.Length);
        }
    }
}
