/*
 * Wraps an integer count as a component-scoped property that displays as its decimal text and
 * converts to and from a version 1 DTO. An implicit conversion lets callers use an instance
 * wherever an int is expected.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class ManualAverageTimes : PropertyBase<int>
    {
        public ManualAverageTimes(int value)
            : base(PropertyCode.ManualAverageTimes, PropertyScope.Component, value)
        {
        }

        public override string DispString
        {
            // Any int is accepted and shown through ToString; for example, 0 displays as "0" and
            // -3 as "-3", formatted under the current culture.
            get { return Value.ToString(); }
        }

        // 共同
        public static implicit operator int(ManualAverageTimes n)
        {
            // A null instance throws NullReferenceException, because the operator reads n.Value.
            return n.Value;
        }

        public static ManualAverageTimes FromDTO(IManualAverageTimesDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }

        // private
        private static ManualAverageTimes FromDTO_V1(IManualAverageTimesDTO dto)
        {
            ManualAverageTimesDTO_V1 manualAverageTimes = dto as ManualAverageTimesDTO_V1;
            if (manualAverageTimes == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            // Builds a new instance from the DTO's count; this type has no shared instances.
            ManualAverageTimes manualAverageTimesV1 = new ManualAverageTimes(manualAverageTimes.Value);
            return manualAverageTimesV1;
        }

        public IManualAverageTimesDTO ToDTO()
        {
            return new ManualAverageTimesDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
