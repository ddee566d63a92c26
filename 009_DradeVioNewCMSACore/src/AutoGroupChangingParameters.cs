/*
 * Immutable pair of an on/off flag and an interval count for automatic group changing, with
 * conversion to and from a version-1 DTO. The defaults are off with a count of 1.
 */
using DradeVio.NewCMSA.Core.DTO;
using System;

namespace DradeVio.NewCMSA.Core
{
    public class AutoGroupChangingParameters
    {
        public AutoGroupChangingParameters() : this(false, 1) { }

        public AutoGroupChangingParameters(bool isActive, int changingCount)
        {
            IsActive = isActive;
            ChangingGroupCount = changingCount;
        }

        /// <summary>
        /// グループ変更機能の有効可否。
        /// </summary>
        public bool IsActive { get; }

        /// <summary>
        /// グループ変更を行う間隔カウント。
        /// </summary>
        public int ChangingGroupCount { get; }

        /// <summary>
        /// Only version 1 is read, and other versions throw NotSupportedException. A null dto fails
        /// when Version is read.
        /// </summary>
        public static AutoGroupChangingParameters FromDTO(IAutoGroupChangingParametersDTO dto)
        {
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotSupportedException();
        }
        
        public IAutoGroupChangingParametersDTO ToDTO()
        {
            return new AutoGroupChangingParametersDTO_V1(IsActive, ChangingGroupCount);
        }

        /// <summary>
        /// Requires the concrete AutoGroupChangingParametersDTO_V1, or throws
        /// NotSupportedException. The DTO's AutoGroupChangingCount becomes ChangingGroupCount.
        /// </summary>
        private static AutoGroupChangingParameters FromDTO_V1(IAutoGroupChangingParametersDTO dto)
        {
            if (dto is AutoGroupChangingParametersDTO_V1 dto_v1)
            {
                return new AutoGroupChangingParameters(dto_v1.IsActive, dto_v1.AutoGroupChangingCount);
            }
            throw new NotSupportedException();
        }
    }
}
