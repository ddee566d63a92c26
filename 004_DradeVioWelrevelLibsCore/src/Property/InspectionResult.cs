/*
 * Wraps an InspectionInstrumentStatusEnum as a component-scoped property that implements IProperty
 * directly. Display text is delegated to InspectionInstrumentStatus.DispString. Values convert to
 * and from a version 1 DTO and are ordered by the enum.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class InspectionResult : IProperty, IComparable<InspectionResult>
    {
        /// <summary>
        /// This field is readonly and set only in the constructor, so an instance keeps its status
        /// for its whole lifetime.
        /// </summary>
        private readonly InspectionInstrumentStatusEnum _inspectionResult;

        public InspectionResult(InspectionInstrumentStatusEnum value)
        {
            this._inspectionResult = value;
        }

        public PropertyCode ID
        {
            get { return PropertyCode.InspectionResult; }
        }

        public PropertyScope Scope
        {
            get { return PropertyScope.Component; }
        }

        public string DispString
        {
            get { return InspectionInstrumentStatus.DispString(_inspectionResult); }
        }

        public InspectionInstrumentStatusEnum Value
        {
            get { return this._inspectionResult; }
        }

        // 共同
        public static InspectionResult FromDTO(IInspectionResultDTO dto)
        {
            // Only Version 1 is understood; any other version throws NotImplementedException
            // before the concrete type is checked.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        // IComparable<InspectionResult> 成员
        public int CompareTo(InspectionResult other)
        {
            // Orders by Value.
            return this._inspectionResult.CompareTo(other._inspectionResult);
        }

        public IPropertyDTO ToIPropertyDTO()
        {
            // Writes V1 with the fixed code and scope; FromDTO_V1 accepts this back and returns a
            // new instance with the same status.
            return new InspectionResultDTO_V1(this.ID, this.Scope, this.Value);
        }

        // private
        private static InspectionResult FromDTO_V1(IInspectionResultDTO dto)
        {
            // Each read builds a new instance, unlike the shared-instance properties, so two
            // results with equal statuses are not reference-equal.
            InspectionResultDTO_V1 dtoV1 = dto as InspectionResultDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            InspectionResult inspectionResult = new InspectionResult(dtoV1.Value);
            return inspectionResult;
        }
    }

}
