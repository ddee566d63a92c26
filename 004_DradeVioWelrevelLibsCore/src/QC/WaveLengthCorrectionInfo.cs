/*
 * Keeps, for one device, how many days may pass before wavelength correction is due again and when
 * it was last set, and gives the next due date from those two values. The device is fixed at
 * construction, while days and date change together and only through Update. Conversion to and
 * from a version 1 transfer object also converts the device through DeviceIdentifier's own DTO
 * methods.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class WaveLengthCorrectionInfo
    {
        private readonly DeviceIdentifier _device;
        private int _days;
        private DateTime _date;

        public WaveLengthCorrectionInfo(DeviceIdentifier device, int days, DateTime date)
        {
            _device = device;
            this.ReInvokeDays = days;
            this.LastSettingDate = date;
        }

        public DeviceIdentifier DeviceInfo
        {
            get
            {
                return _device;
            }
        }

        public int ReInvokeDays
        {
            get
            {
                return _days;
            }
            private set
            {
                _days = value;
            }
        }

        public DateTime LastSettingDate
        {
            get
            {
                return _date;
            }
            private set
            {
                _date = value;
            }
        }

        public static WaveLengthCorrectionInfo FromDTO(IWaveLengthCorrectionInfoDTO dto)
        {
            if (dto == null)
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }

            // Version 1 is the only version read; a null DTO throws
            // InvalidReadDataApplicationException, and any other version throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }


        /// <summary>
        /// Example: a 30-day interval gives the moment 30 days after LastSettingDate, keeping its
        /// time of day; a negative interval gives an earlier date.
        /// </summary>
        public DateTime GetNextInvokeDate()
        {
            return this.LastSettingDate.AddDays(this.ReInvokeDays);
        }

        public void Update(int days, DateTime date)
        {
            this.LastSettingDate = date;
            this.ReInvokeDays = days;
        }

        public IWaveLengthCorrectionInfoDTO ToDTO()
        {
            // Always writes version 1.
            return new WaveLengthCorrectionInfoDTO_V1(this.DeviceInfo.ToDTO(), this.ReInvokeDays, this.LastSettingDate);
        }

        private static WaveLengthCorrectionInfo FromDTO_V1(IWaveLengthCorrectionInfoDTO dto)
        {
            // A DTO reporting version 1 but of another type throws
            // InvalidReadDataApplicationException.
            if (dto is WaveLengthCorrectionInfoDTO_V1 impl)
            {
                return new WaveLengthCorrectionInfo(DeviceIdentifier.FromDTO(impl.DeviceInfo), impl.ReInvokeDays, impl.LastSettingDate);
            }
            throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
        }
    }
}
