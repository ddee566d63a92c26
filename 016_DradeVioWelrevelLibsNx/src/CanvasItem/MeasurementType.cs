/*
 * Holds three flags that describe how a measurement is classed (target, has master target, sample)
 * and converts them to and from the persisted version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System;
using DradeVio.Welrevel.Libs.Core;
using System.Linq;


namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class MeasurementType
    {
        private bool _isTarget;
        private bool _hasMasterTarget;
        private bool _isSample;

        /// <summary>
        /// By default a measurement is a sample only: not a target and with no master target.
        /// </summary>
        public MeasurementType()
            : this(false, false, true)
        { }

        public MeasurementType(bool isTarget, bool masterTarget, bool isSample)
        {
            IsTarget = isTarget;
            HasMasterTarget = masterTarget;
            IsSample = isSample;
        }

        public bool IsTarget
        {
            get { return _isTarget; }
            set { _isTarget = value; }
        }
        public bool HasMasterTarget
        {
            get { return _hasMasterTarget; }
            set { _hasMasterTarget = value; }
        }
        public bool IsSample
        {
            get { return _isSample; }
            set { _isSample = value; }
        }

        /// <summary>
        /// Null input raises the unreadable-data exception. Only Version 1 is read; any other
        /// version throws NotImplementedException.
        /// </summary>
        public static MeasurementType FromDTO(IMeasurementTypeSettingDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoIsNotPersistMessage, Properties.Resources.DtoIsNotPersistTitle);
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        public IMeasurementTypeSettingDTO ToDTO()
        {
            return new MeasurementTypeSettingDTO_V1(IsTarget, HasMasterTarget, IsSample);
        }
        /// <summary>
        /// Copies the three flags into this existing instance, so holders of a reference to it see
        /// the new values.
        /// </summary>
        public void CopyFrom(MeasurementType from)
        {
            IsTarget = from.IsTarget;
            HasMasterTarget = from.HasMasterTarget;
            IsSample = from.IsSample;
        }

        private static MeasurementType FromDTO_V1(IMeasurementTypeSettingDTO dto)
        {
            // A version-1 object of another concrete type is rejected with the wrong-type
            // exception. The initializer then overwrites all three default flags.
            var dto1 = dto as MeasurementTypeSettingDTO_V1;
            if (dto1 == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoWrongTypeMessage, Properties.Resources.DtoWrongTypeTitle);
            }
            return new MeasurementType()
            {
                IsTarget = dto1.IsTarget,
                HasMasterTarget = dto1.HasMasterTarget,
                IsSample = dto1.IsSample
            };
        }
    }
}
