/*
 * Bundles three settings for measured data (automatic group change, valid value extraction and
 * automatic naming) and converts them to and from a version-1 DTO. Each part is converted by its
 * own ToDTO and FromDTO. The parameterless and one-argument constructors chain to the
 * three-argument one and fill each part they are not given with a new default instance.
 */
using DradeVio.NewCMSA.Core.DTO;
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データに関する設定
    /// </summary>
    public class MeasuredDataSetting
    {
        public MeasuredDataSetting() : this(new ValidValuesExtractor()) { }

        public MeasuredDataSetting(ValidValuesExtractor validValuesExtractor)
            : this(new AutoGroupChangingParameters(), validValuesExtractor, new AutoNamingSettings()) { }

        /// <summary>
        /// The instances are stored as given, with no null check; ToDTO calls a method on each of
        /// the three parts, so all three must be set before it runs.
        /// </summary>
        public MeasuredDataSetting(AutoGroupChangingParameters autoGroupChangingParameters, ValidValuesExtractor validValuesExtractor, AutoNamingSettings autoNamingSettings)
        {
            AutoGroupChangingParameters = autoGroupChangingParameters;
            ValidValuesExtractor = validValuesExtractor;
            AutoNamingSettings = autoNamingSettings;
        }

        /// <summary>
        /// 自動グループ切替え条件
        /// </summary>
        public AutoGroupChangingParameters AutoGroupChangingParameters { get; set; }

        /// <summary>
        /// バリッドバリューの抽出
        /// </summary>
        public ValidValuesExtractor ValidValuesExtractor { get; set; }

        /// <summary>
        /// 自動命名設定
        /// </summary>
        public AutoNamingSettings AutoNamingSettings { get; set; }

        public IMeasuredDataSettingDTO ToDTO()
        {
            return new MeasuredDataSettingDTO_V1(AutoGroupChangingParameters.ToDTO(), ValidValuesExtractor.ToDTO(), AutoNamingSettings.ToDTO());
        }

        public static MeasuredDataSetting FromDTO(IMeasuredDataSettingDTO dto)
        {
            // This checks only the outer DTO's version and type; each part is rebuilt by its own
            // FromDTO from the matching member of the V1 DTO.
            if (dto.Version == 1 && dto is MeasuredDataSettingDTO_V1 dto_v1)
            {
                return new MeasuredDataSetting(AutoGroupChangingParameters.FromDTO(dto_v1.AutoGroupChangingParameters),
                                               ValidValuesExtractor.FromDTO(dto_v1.ValidValuesExtractor),
                                               AutoNamingSettings.FromDTO(dto_v1.AutoNamingSettings));
            }
            throw new NotSupportedException();
        }
    }
}
