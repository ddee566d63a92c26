/*
 * Holds a device's reminder settings for periodic calibration: a number of days and the date from
 * which they count. FromDTO restores an instance from stored data by version, and ToDTO writes it
 * back in version 1 form. GetNextInvokeDate adds the days to the date to find when the reminder
 * falls due.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 定期校正リマインダの情報クラス
    /// </summary>
    /// <remarks>
    /// RemindPageViewのViewModelが、このクラスを使用して表示する。
    /// </remarks>
    public class AnnualCalibrationInfo
    {
        /// <summary>
        /// Fixed for the object's life, since Update changes only the days and the date.
        /// </summary>
        private readonly DeviceIdentifier _deviceInfo;
        private int _reInvokeDays;
        private DateTime _lastAnnualCalibrationDate;

        /// <summary>
        /// 測色器情報
        /// </summary>
        public DeviceIdentifier DeviceInfo
        {
            get { return _deviceInfo; }
        }

        /// <summary>
        /// お知らせする日数
        /// </summary>
        public int ReInvokeDays
        {
            get { return _reInvokeDays; }
            private set { _reInvokeDays = value; }
        }

        /// <summary>
        /// 前回の最終定期校正日付 or お知らせを無効にした日付
        /// </summary>
        public DateTime LastAnnualCalibrationDate
        {
            get { return _lastAnnualCalibrationDate; }
            private set { _lastAnnualCalibrationDate = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">測色器情報</param>
        /// <param name="days">お知らせする日数</param>
        /// <param name="date">前回の最終定期校正日付 or お知らせを無効にした日付</param>
        public AnnualCalibrationInfo(DeviceIdentifier device, int days, DateTime date)
        {
            _deviceInfo = device;
            ReInvokeDays = days;
            LastAnnualCalibrationDate = date;
        }

        /// <summary>
        /// 定期校正リマインダ情報からDTOを生成し返却する。
        /// </summary>
        /// <param name="dto">定期校正リマインダ情報DTO</param>
        /// <returns>定期校正リマインダ情報</returns>
        public static AnnualCalibrationInfo FromDTO(IAnnualCalibrationInfoDTO dto)
        {
            // A null DTO and a DTO of any version other than 1 are both rejected with exceptions
            // rather than giving a default object.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources._1_1686, "");
            }

            switch (dto.Version)
            {
            case 1:
                return FromDTO_V1(dto);
            default:
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// バージョン1の定期校正リマインダからDTOを生成し返却する。
        /// </summary>
        /// <param name="dto">定期校正リマインダ情報DTO</param>
        /// <returns>定期校正リマインダ情報</returns>
        private static AnnualCalibrationInfo FromDTO_V1(IAnnualCalibrationInfoDTO dto)
        {
            // A DTO that reports version 1 but is not of the version 1 class is rejected.
            AnnualCalibrationInfoDTO_V1 castedDto = dto as AnnualCalibrationInfoDTO_V1;
            if (castedDto == null)
            {
                throw new InvalidReadDataApplicationException(Resources._2_0300, "");
            }

            var settingItem = new AnnualCalibrationInfo(
                DeviceIdentifier.FromDTO(castedDto.DeviceInfo),
                castedDto.ReInvokeDays,
                castedDto.LastAnnualCalibrationDate);

            return settingItem;
        }

        /// <summary>
        /// 次回の期限が近づいたことを知らせる日付を計算して返す
        /// </summary>
        /// <returns>次回の期限が近づいたことを知らせる日付</returns>
        public DateTime GetNextInvokeDate()
        {
            // Example: a ReInvokeDays of 30 gives the day 30 days after the stored date, and a
            // negative count gives an earlier date. The time of day is kept.
            return this._lastAnnualCalibrationDate.AddDays(this._reInvokeDays);
        }

        /// <summary>
        /// 内部情報を更新する
        /// </summary>
        /// <param name="days">新しいお知らせ機能の日数</param>
        /// <param name="date">新しいお知らせ機能が無効になった日付</param>
        public void Update(int days,DateTime date)
        {
            // Both values are replaced together, so the next GetNextInvokeDate call uses the new
            // pair.
            this.LastAnnualCalibrationDate = date;
            this.ReInvokeDays = days;
        }

        /// <summary>
        /// 自身の内容のDTOを作成し返す。
        /// </summary>
        /// <returns>作成されたDTO</returns>
        public IAnnualCalibrationInfoDTO ToDTO()
        {
            // Always writes version 1, the only version FromDTO accepts, so ToDTO output can be
            // read back.
            return new AnnualCalibrationInfoDTO_V1(
                this.DeviceInfo.ToDTO(),
                this.ReInvokeDays,
                this.LastAnnualCalibrationDate);
        }
    }
}
