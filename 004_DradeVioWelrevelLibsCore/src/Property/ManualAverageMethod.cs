/*
 * Represents the manual averaging method as one of two shared instances, Manual and SMC, with
 * translated labels and version 1 DTO conversion. The constructor is private, so reading a DTO
 * passes through FromDTO's null check, the version dispatch and the V1 type check, and ends in
 * CreateHaze, which returns the matching static instance. ToDTO writes the enum back as V1, so a
 * round trip returns the same object reference.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class ManualAverageMethod : PropertyBase<ManualAverageMethodEnum>
    {
        public static readonly ManualAverageMethod Manual = new ManualAverageMethod(ManualAverageMethodEnum.Manual);
        public static readonly ManualAverageMethod SMC = new ManualAverageMethod(ManualAverageMethodEnum.SMC);

        /// <summary>
        /// Each enum value the class handles needs a resource key here; DispString asserts that the
        /// key exists before indexing.
        /// </summary>
        private static readonly Dictionary<ManualAverageMethodEnum, IDString> _idsDictionary =
            new Dictionary<ManualAverageMethodEnum, IDString>()
            {
                {ManualAverageMethodEnum.Manual, (IDString)Resources.ID_Manual},
                {ManualAverageMethodEnum.SMC, (IDString)Resources.ID_SMC}
            };

        private ManualAverageMethod(ManualAverageMethodEnum value)
            : base(PropertyCode.ManualAverageMethod, PropertyScope.Component, value)
        {
        }

        public override string DispString
        {
            get
            {
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value),
                    Resources.ID_AssertMessage, Resources.ID_ManualAverageMethod_ValueErrMsg);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        // 共同
        public static ManualAverageMethod FromDTO(IManualAverageMethodDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            // Only Version 1 has a reader; any other number throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }
        public IManualAverageMethodDTO ToDTO()
        {
            return new ManualAverageMethodDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }




        // private
        private static ManualAverageMethod FromDTO_V1(IManualAverageMethodDTO dto)
        {
            ManualAverageMethodDTO_V1 dtoV1 = dto as ManualAverageMethodDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            // CreateHaze creates no new object; it picks Manual or SMC according to the stored
            // enum.
            ManualAverageMethod manualAverageMethod = CreateHaze(dtoV1.Value);
            return manualAverageMethod;
        }

        private static ManualAverageMethod CreateHaze(ManualAverageMethodEnum value)
        {
            switch (value)
            {
                case ManualAverageMethodEnum.Manual:
                    return Manual;
                case ManualAverageMethodEnum.SMC:
                    return SMC;
                default:
                    // Reached for any value other than Manual or SMC, such as an integer cast to
                    // the enum; the value is formatted into the resource message before
                    // ArgumentException is thrown.
                    throw new ArgumentException(string.Format(Resources.ID_ManualAverageMethod_Err, value));
            }
        }
    }
}
