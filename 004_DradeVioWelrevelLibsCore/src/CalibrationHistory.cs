/*
 * Holds one calibration record of a measuring instrument and converts it to and from versioned
 * DTOs and to text. FromDTO reads the Version of a loaded DTO and hands it to one of three
 * version-specific builders. Each builder casts to the matching DTO class and copies the fields
 * that version carries onto a freshly constructed object, so any field a version lacks keeps the
 * constructor's default. ToDTO always writes the version 3 form, so a record read from an older
 * version and saved again comes back as version 3. ToStringHeader and ToStringLine walk the public
 * properties by reflection with one shared width rule, so their columns line up, while ToString
 * gives a multi-line name:value dump.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    ///     測定器のキャリブレーション情報
    /// </summary>
    public class CalibrationHistory
    {
#pragma warning restore CS0419 // 表示されているパラメーター以外のすべてのパラメーターに対する XML コメントが見つかりません。
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CalibrationHistory()
        {
            // Defaults mark an unset record: -1 for type and area, the Default calibration type
            // (also -1), and 0 for the specular and UV conditions. The empty user name lets ToDTO
            // call User.ToDTO() without a null check; MeasurementMode, the strings and the dates
            // keep their type defaults.
            this.Id = Guid.NewGuid();
            this.MeasurementType = -1;
            this.MeasurementArea = -1;
            this.SpecularComponent = 0;
            this.UvCondition = 0;
            this.CalibrationType = (int)CalibrationHistory.CalibrationTypeEnum.Default;
            this.User = new UserName(string.Empty);
        }

        /// <summary>
        ///     キャリブレーション識別子(UUID(v4))
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     機種種別名
        ///
        ///     例) CM-M6M/MACBETH
        /// </summary>
        public string InstrumentName { get; set; }

        /// <summary>
        ///     シリアルナンバー
        ///     IQEvalと共通で先頭に「CM」を含む。
        ///
        ///     測定器上では「CM」は表現しない。
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        ///     キャリブレーション時測定モード
        ///     内部では1,2,3,4で処理し、測定器操作時は0,1,2,3で動作するため、
        ///     それぞれ1を引いた値が格納される。}
        ///0:M0
        ///1:M1
        ///2:M2
        ///3:M3
        /// </summary>
        public int MeasurementMode { get; set; }

        /// <summary>
        ///     キャリブレーション時測定対象設定
        ///     1:反射
        ///2:透過
        ///3:ヘイズ
        /// </summary>
        public int MeasurementType { get; set; }

        /// <summary>
        ///     キャリブレーション時測定領域
        ///     1:φ11
        ///2:φ8
        /// </summary>
        public int MeasurementArea { get; set; }

        /// <summary>
        ///     キャリブレーション時正反射条件
        ///     1:SCI
        ///2:SCE
        /// </summary>
        public int SpecularComponent { get; set; }

        /// <summary>
        ///     キャリブレーション時紫外線条件
        ///     1:UV Full
        ///2:UV Cut420
        ///3:UV Cut420 L
        ///4:UV Cut420 N
        ///5:UV Cut400 L
        ///6:UV Cut400 N
        /// </summary>
        public int UvCondition { get; set; }

        /// <summary>
        ///     キャリブレーション種別
        ///     0:ゼロ校正
        ///1:ホワイト校正
        ///2:ユーザーキャリブレーション
        /// </summary>
        public int CalibrationType { get; set; }

        /// <summary>
        ///     キャリブレーション時環境温度
        ///     小数点付き文字列
        ///未登録の場合は、空文字列
        /// </summary>
        public string CalibEnvironmentTemperature { get; set; }

        /// <summary>
        ///     キャリブレーション時環境湿度
        ///     小数点付き文字列
        ///未登録の場合は、空文字列
        /// </summary>
        public string CalibEnvironmentHumidity { get; set; }

        /// <summary>
        ///     ユーザー名
        /// </summary>
        public UserName User { get; set; }

        /// <summary>
        ///     キャリブレーションを実施した日時
        /// </summary>
        public DateTimeOffset? CalibratedDate { get; set; }

        /// <summary>
        ///     登録日
        /// </summary>
        public DateTimeOffset CreateDate { get; set; }

        /// <summary>
        ///     更新日
        /// </summary>
        public DateTimeOffset UpdateDate { get; set; }

        /// <summary>
        ///     有効フラグ
        ///     現在有効なキャリブレーション履歴かを判断するフラグ
        ///履歴上はaliveかつavailableのデータが有効
        /// </summary>
        public bool IsAvailable { get; set; }

        /// <summary>
        /// ヘッダークラス
        /// </summary>
        /// <returns></returns>
        public static string ToStringHeader()
        {
            // Builds two rows, property names and a separator, with one entry per property in
            // GetProperties order. ToStringLine uses the same order, so header and value columns
            // match for a CalibrationHistory instance.
            var sbHead = new StringBuilder();
            var sbVal = new StringBuilder();

            foreach (var pInfo in typeof(CalibrationHistory).GetProperties())
            {
                string name = pInfo.Name;
                var fsc = GetDefaultFormatSpecifier(pInfo);

                sbHead.AppendLine(string.Format(@"{0," + fsc + @"}", name));
                // Formatting "|" pads it to the column width, and the Replace then swaps only that
                // character, so each separator cell is one dash plus spaces; for the left-aligned
                // width-2 Id column that is "- ".
                sbVal.AppendLine(string.Format(@"{0," + fsc + @"}", "|").Replace("|", "-"));
            }

            // AppendLine ends each entry with Environment.NewLine; where that is \r\n, the Replace
            // turns every line end into |, giving one pipe-delimited row with a trailing |, and
            // the leading \r\n starts the header on a fresh line.
            return "\r\n" + sbHead.ToString().Replace("\r\n", "|") + "\r\n" +
                   sbVal.ToString().Replace("\r\n", "|");
        }

        /// <summary>
        ///     文字列化での呼び出し
        /// </summary>
        /// <returns>文字列表現</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            var pInfoList = this.GetType().GetProperties();

            // Names are right-aligned to the longest property name, CalibEnvironmentTemperature at
            // 27 characters, so the colons form one column.
            var maxPNameLength = pInfoList.Max(
                x => x.Name.Length);

            sb.AppendLine()
                .AppendLine(this.GetType().FullName);

            foreach (var pInfo in pInfoList)
            {
                string name = pInfo.Name;
                object val = pInfo.GetValue(this);
                // {1} uses the value's own ToString, so a null, such as an unset CalibratedDate or
                // a V1 record's temperature, prints as nothing after the colon.
                sb.AppendLine(string.Format(@"{0," + maxPNameLength.ToString() + @"}:{1}",
                    name,
                    val));
            }

            return sb.ToString();
        }

        /// <summary>
        ///     一行での表示用のメソッド
        ///
        ///     CSVへのダンプ時の利用を想定。
        /// </summary>
        /// <returns>1行文字列</returns>
        public string ToStringLine()
        {
            var sb = new StringBuilder();

            foreach (var pInfo in this.GetType()
                .GetProperties())
            {
                string name = pInfo.Name;
                object val = pInfo.GetValue(this);
                var fsc = GetDefaultFormatSpecifier(pInfo);

                // The width is a minimum, not a cap: a 36-character Guid in the 2-wide Id column
                // is written in full, so a cell can be wider than the header above it.
                sb.AppendLine(string.Format(@"{0," + fsc + @"}", val));
            }

            // Joined the same way as ToStringHeader's rows, so the result is one |-separated line
            // laid out under that header.
            return sb.ToString().Replace("\r\n", "|");
        }

        /// <summary>
        /// Returns the alignment part of a composite format item. A leading - left-aligns every
        /// type not in the numeric list, while the listed numeric types get no sign and are
        /// right-aligned. The width is 29 for DateTimeOffset with or without ?, 10 for long, and
        /// otherwise the length of the property name. For example, the int MeasurementType gives
        /// "15", the bool IsAvailable gives "-11" and CreateDate gives "-29".
        /// </summary>
        private static string GetDefaultFormatSpecifier(PropertyInfo pInfo)
        {
            var fsc = "-";

            if (pInfo.PropertyType == typeof(long) ||
                pInfo.PropertyType == typeof(int) ||
                pInfo.PropertyType == typeof(double) ||
                pInfo.PropertyType == typeof(float) ||
                pInfo.PropertyType == typeof(short) ||
                pInfo.PropertyType == typeof(byte))
            {
                fsc = string.Empty;
            }

            return fsc +
                   (pInfo.PropertyType == typeof(DateTimeOffset) ||
                    pInfo.PropertyType == typeof(DateTimeOffset?)
                       ? 29
                       : pInfo.PropertyType == typeof(long)
                           ? 10
                           : pInfo.Name.Length);
        }

#pragma warning restore CS1591

        /// <summary>
        /// データベースにより読み込んだDTOオブジェクトから連日データを生成する。
        /// DTOのバージョンとコンストラクタのバージョンによっては一部のデータが固定値になるため注意。
        /// </summary>
        /// <param name="dto"> 読み込んだDTOオブジェクト </param>
        /// <returns> 読み込んだデータから生成した CalibrationHistroyオブジェクト</returns>
        /// <exception cref="InvalidReadDataApplicationException"> dtoがnullの場合にスロー </exception>
        public static CalibrationHistory FromDTO(ICalibrationHistoryDTO dto)
        {
            // A null DTO is reported as a read-data error before the switch below would
            // dereference it.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("nullがFromDTOに渡らないこと。テスト時に判断せよ", "");
            }
            else
            {
                // Version picks the builder, and a version outside 1 to 3 throws
                // NotImplementedException. A Version that disagrees with the DTO's actual class is
                // rejected inside the chosen builder.
                switch (dto.Version)
                {
                    case 1:
                        return FromDTO_V1(dto);
                    case 2:
                        return FromDTO_V2(dto);
                    case 3:
                        return FromDTO_V3(dto);
                    default:
                        throw new NotImplementedException();
                }

            }
        }

        /// <summary>
        /// 連日データをDTOオブジェクトに変換する
        /// </summary>
        /// <returns> 変換したDTOオブジェクト</returns>
        public ICalibrationHistoryDTO ToDTO()
        {
            // Always produces the version 3 DTO, whatever version the record was loaded from.
            // User.ToDTO() needs a non-null User, which the constructor supplies as an empty name.
            return new CalibrationHistoryDTO_V3(
                Id,
                InstrumentName,
                SerialNumber,
                MeasurementMode,
                MeasurementType,
                MeasurementArea,
                SpecularComponent,
                UvCondition,
                CalibrationType,
                CalibratedDate,
                CreateDate,
                UpdateDate,
                User.ToDTO(),
                IsAvailable,
                CalibEnvironmentTemperature,
                CalibEnvironmentHumidity
                );

        }

        private static CalibrationHistory FromDTO_V1(ICalibrationHistoryDTO dto)
        {
            // The is-not pattern both checks and casts, so a DTO whose Version says 1 but whose
            // class is another version's fails here with a read-data error.
            if (dto is not CalibrationHistoryDTO_V1 castedDTO)
            {
                throw new InvalidReadDataApplicationException("正しくないDTOがFormDTOに渡されています", "");
            }
            else
            {
                // V1 carries no user or environment fields, so User stays the empty name from the
                // constructor and the temperature and humidity stay null, not the empty string the
                // property comments describe.
                var calibHistory = new CalibrationHistory();

                // Id is round-tripped through its string form. If that text is not a valid Guid, a
                // new random Guid is used, so such a record gets a different Id on every load.
                calibHistory.Id = Guid.TryParse(castedDTO.Id.ToString(), out Guid id) ? id : Guid.NewGuid();
                calibHistory.InstrumentName = castedDTO.InstrumentName;
                calibHistory.SerialNumber = castedDTO.SerialNumber;
                calibHistory.MeasurementMode = castedDTO.MeasurementMode;
                calibHistory.MeasurementType = castedDTO.MeasurementType;
                calibHistory.MeasurementArea = castedDTO.MeasurementArea;
                calibHistory.SpecularComponent = castedDTO.SpecularComponent;
                calibHistory.UvCondition = castedDTO.UvCondition;
                calibHistory.CalibrationType = castedDTO.CalibrationType;
                calibHistory.CalibratedDate = castedDTO.CalibratedDate;
                calibHistory.CreateDate = castedDTO.CreateDate;
                calibHistory.UpdateDate = castedDTO.UpdateDate;
                calibHistory.IsAvailable = castedDTO.IsAvailable;

                return calibHistory;
            }
        }

        private static CalibrationHistory FromDTO_V2(ICalibrationHistoryDTO dto)
        {
            if (dto is not CalibrationHistoryDTO_V2 castedDTO)
            {
                throw new InvalidReadDataApplicationException("正しくないDTOがFormDTOに渡されています", "");
            }
            else
            {
                // The object initializer runs after the constructor, so these values replace its
                // defaults, including its random Id. The environment fields are absent in V2 and
                // stay null.
                var calibHistory = new CalibrationHistory()
                {
                    Id = castedDTO.Id,
                    InstrumentName = castedDTO.InstrumentName,
                    SerialNumber = castedDTO.SerialNumber,
                    MeasurementMode = castedDTO.MeasurementMode,
                    MeasurementType = castedDTO.MeasurementType,
                    MeasurementArea = castedDTO.MeasurementArea,
                    SpecularComponent = castedDTO.SpecularComponent,
                    UvCondition = castedDTO.UvCondition,
                    CalibrationType = castedDTO.CalibrationType,
                    CalibratedDate = castedDTO.CalibratedDate,
                    CreateDate = castedDTO.CreateDate,
                    UpdateDate = castedDTO.UpdateDate,
                    IsAvailable = castedDTO.IsAvailable,
                    User = UserName.FromDTO(castedDTO.User),
                };

                return calibHistory;
            }
        }

        private static CalibrationHistory FromDTO_V3(ICalibrationHistoryDTO dto)
        {
            if (dto is not CalibrationHistoryDTO_V3 castedDTO)
            {
                throw new InvalidReadDataApplicationException("正しくないDTOがFormDTOに渡されています", "");
            }
            else
            {
                // Version 3 adds the environment temperature and humidity strings, copied as
                // stored. This makes it the only builder that fills every property ToDTO writes
                // back.
                var calibHistory = new CalibrationHistory()
                {
                    Id = castedDTO.Id,
                    InstrumentName = castedDTO.InstrumentName,
                    SerialNumber = castedDTO.SerialNumber,
                    MeasurementMode = castedDTO.MeasurementMode,
                    MeasurementType = castedDTO.MeasurementType,
                    MeasurementArea = castedDTO.MeasurementArea,
                    SpecularComponent = castedDTO.SpecularComponent,
                    UvCondition = castedDTO.UvCondition,
                    CalibrationType = castedDTO.CalibrationType,
                    CalibratedDate = castedDTO.CalibratedDate,
                    CreateDate = castedDTO.CreateDate,
                    UpdateDate = castedDTO.UpdateDate,
                    IsAvailable = castedDTO.IsAvailable,
                    User = UserName.FromDTO(castedDTO.User),
                    CalibEnvironmentTemperature = castedDTO.CalibEnvironmentTemperature,
                    CalibEnvironmentHumidity = castedDTO.CalibEnvironmentHumidity
                };

                return calibHistory;
            }
        }

#pragma warning disable CS1591
        public enum MultiRowCompare
        {
            NoCheck = 100,
            SpecularComponent_Sci_Sce = 101,
            UvCondition_Full_Cut400 = 102,
            UvCondition_Full_Cut400_Cut400N = 103,
            UvCondition_Full_Cut400_Cut400L = 104,
            UvCondition_Full_Cut400_Adjust = 105,
            UvCondition_Full_Cut420 = 106,
            UvCondition_Full_Cut420_Cut420N = 107,
            UvCondition_Full_Cut420_Cut420L = 108,
            UvCondition_Full_Cut400L_Cut400Low = 109,
            UvCondition_Full_Cut420L_Cut420Low = 110,
            UvCondition_Full_Cut400Low = 111,
            UvCondition_Full_Cut420Low = 112,
        }

        /// <summary>
        /// Default (-1) is the value the constructor stores in CalibrationType; that property is an
        /// int, so values are cast to and from this enum.
        /// </summary>
        public enum CalibrationTypeEnum
        {
            Default = -1,
            Zero = 0,
            White = 1,
            User = 2,
            Gloss = 3,
            TransparencyZero = 4,
            TransparencyFull = 5,
            /// <summary>
            /// HazeBlack shares 5 with TransparencyFull, so a stored 5 matches both names, and
            /// converting 5 back to a name may give either one.
            /// </summary>
            HazeBlack = 5,
            HazeWhite = 6,
            Uv = 7,
            WAA = 8,
        }

        #pragma warning restore CS1591
        #pragma warning restore CS0419 // 表示されているパラメーター以外のすべてのパラメーターに対する XML コメントが見つかりません。
    }
}
