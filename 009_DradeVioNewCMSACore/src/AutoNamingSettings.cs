/*
 * Holds five naming formats (index, date and three user formats), which one is selected, and a
 * free comment, and converts them to and from a version-1 DTO. The selection is kept as an object
 * reference and also as the name of the property that holds it. The name is what goes into the
 * DTO, and reflection turns it back into a reference when the settings are rebuilt. The name is
 * found by reference identity, so the selected object must be one of the five instances held here.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.DTO;
using Prism.Mvvm;
using System;
using System.Reflection;

namespace DradeVio.NewCMSA.Core
{
    public class AutoNamingSettings : BindableBase
    {
        private string _selectedFormatPropertyName;
        private AutoNamingData _selectedFormat;
        private string _comment;

        public AutoNamingSettings()
        {
            IndexFormat = AutoNamingData.CreateAutoNamingDataToDataIndexFormat();
            DateFormat = AutoNamingData.CreateAutoNamingDataToDataDateFormat();
            UserFormat1 = AutoNamingData.CreateAutoNamingDataToDataUserFormat();
            UserFormat2 = AutoNamingData.CreateAutoNamingDataToDataUserFormat();
            UserFormat3 = AutoNamingData.CreateAutoNamingDataToDataUserFormat();
            SelectedFormat = IndexFormat;
            Comment = string.Empty;
            _selectedFormatPropertyName = nameof(IndexFormat);
        }

        public AutoNamingSettings(AutoNamingData indexFormat,
                                  AutoNamingData dateFormat,
                                  AutoNamingData userFormat1,
                                  AutoNamingData userFormat2,
                                  AutoNamingData userFormat3,
                                  string propertyName,
                                  string comment)
        {
            IndexFormat = indexFormat;
            // DateFormat is always rebuilt here from the current culture, so after loading or
            // cloning the date pattern follows the culture that is running.
            DateFormat = AutoNamingData.CreateAutoNamingDataToDataDateFormat();
            UserFormat1 = userFormat1;
            UserFormat2 = userFormat2;
            UserFormat3 = userFormat3;
            Comment = comment;
            // propertyName should name a property of this class; an empty or unknown name selects
            // the index format, as a new setting does.
            var pi = string.IsNullOrEmpty(propertyName) ? null : typeof(AutoNamingSettings).GetProperty(propertyName);
            // Reflection runs after all five formats are assigned, so the selection resolves to
            // this instance's own objects. An empty or unknown name, or a property that is not an
            // AutoNamingData such as "Comment" or the still-null "SelectedFormat", falls back to
            // IndexFormat. The field is set directly, so no PropertyChanged is raised.
            _selectedFormat = pi?.GetValue(this) as AutoNamingData ?? IndexFormat;
            _selectedFormatPropertyName = GetTargetPropertyName(_selectedFormat);
        }

        /// <summary>
        /// The five format properties are plain auto-properties. Replacing one does not update the
        /// stored selection name, which is derived only when SelectedFormat is set.
        /// </summary>
        public AutoNamingData IndexFormat { get; set; }
        public AutoNamingData DateFormat { get; set; }
        public AutoNamingData UserFormat1 { get; set; }
        public AutoNamingData UserFormat2 { get; set; }
        public AutoNamingData UserFormat3 { get; set; }
        public AutoNamingData SelectedFormat
        {
            get => _selectedFormat;
            set
            {
                // The name is computed before SetProperty, so listeners told about SelectedFormat
                // already see the matching SelectedFormatPropertyName. A value that is not one of
                // the five held instances gives an empty name, which a later rebuild turns into
                // IndexFormat.
                _selectedFormatPropertyName = GetTargetPropertyName(value);
                SetProperty(ref _selectedFormat, value);
            }
        }

        public string SelectedFormatPropertyName => _selectedFormatPropertyName;

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        /// <summary>
        /// Format情報を取得する。
        /// </summary>
        /// <param name="nameFormat">欲しいDataNameFormat</param>
        /// <returns>欲しいデータ</returns>
        public AutoNamingData GetDataByType(DataNameFormat nameFormat)
        {
            // Any DataNameFormat value outside the five cases returns null.
            switch (nameFormat)
            {
                case DataNameFormat.IndexFormat:
                    return IndexFormat;
                case DataNameFormat.DateFormat:
                    return DateFormat;
                case DataNameFormat.UserFormat1:
                    return UserFormat1;
                case DataNameFormat.UserFormat2:
                    return UserFormat2;
                case DataNameFormat.UserFormat3:
                    return UserFormat3;
                default:
                    break;
            }

            return null;
        }

        public static AutoNamingSettings FromDTO(IAutoNamingSettingsDTO dto)
        {
            // A null dto throws InvalidReadDataApplicationException; versions other than 1 throw
            // NotImplementedException.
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

        public IAutoNamingSettingsDTO ToDTO()
        {
            // Stores the selection only as its property name, which the constructor resolves again
            // on load.
            return new AutoNamingSettingsDTO_V1(IndexFormat.ToDTO(), DateFormat.ToDTO(), UserFormat1.ToDTO(), UserFormat2.ToDTO(), UserFormat3.ToDTO(), _selectedFormatPropertyName, _comment);
        }

        /// <summary>
        /// Create a clone of the instance.
        /// </summary>
        public AutoNamingSettings DeepClone()
        {
            // Clones each format and passes the selection by name, so the copy selects its own
            // cloned instance rather than the original one.
            return new AutoNamingSettings(IndexFormat.DeepClone(),
                                          DateFormat.DeepClone(),
                                          UserFormat1.DeepClone(),
                                          UserFormat2.DeepClone(),
                                          UserFormat3.DeepClone(),
                                          _selectedFormatPropertyName,
                                          _comment);
        }

        private static AutoNamingSettings FromDTO_V1(IAutoNamingSettingsDTO dto)
        {
            // Requires the concrete AutoNamingSettingsDTO_V1. Nested formats go through
            // AutoNamingData.FromDTO, which throws on a null entry.
            if (dto is AutoNamingSettingsDTO_V1 dtoV1)
            {
                return new AutoNamingSettings(AutoNamingData.FromDTO(dtoV1.IndexFormat),
                                              AutoNamingData.FromDTO(dtoV1.DateFormat),
                                              AutoNamingData.FromDTO(dtoV1.UserFormat1),
                                              AutoNamingData.FromDTO(dtoV1.UserFormat2),
                                              AutoNamingData.FromDTO(dtoV1.UserFormat3),
                                              dtoV1.SelectedFormatPropertyName,
                                              dtoV1.Comment
                                              );
            }
            throw new InvalidReadDataApplicationException("FromDTO Invalid Cast", "");
        }

        /// <summary>
        /// Compares by reference, so a distinct object with the same contents does not match, and
        /// no match gives an empty string. If two properties hold the same instance, the one
        /// checked first in this order wins.
        /// </summary>
        private string GetTargetPropertyName(AutoNamingData autoNamingData)
        {
            if (object.ReferenceEquals(IndexFormat, autoNamingData)) { return nameof(IndexFormat); }
            if (object.ReferenceEquals(DateFormat, autoNamingData)) { return nameof(DateFormat); }
            if (object.ReferenceEquals(UserFormat1, autoNamingData)) { return nameof(UserFormat1); }
            if (object.ReferenceEquals(UserFormat2, autoNamingData)) { return nameof(UserFormat2); }
            if (object.ReferenceEquals(UserFormat3, autoNamingData)) { return nameof(UserFormat3); }

            return string.Empty;
        }
    }
}
