using System;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// キャリブレーション日付テーブル
    /// </summary>
    public interface ICalibrationDateTable
    {
        /// <summary>
        /// 各キャリブレーションの有効可否を返します。
        /// </summary>
        /// <returns>各キャリブレーションの状態</returns>
        SensorCalibrationStatus GetCalibrationStatus();

        /// <summary>
        /// 最後にDark校正を行った日を取得します。
        /// </summary>
        /// <returns>DarkCalibrationを実行した日付。未実行の場合にはnullを返す。</returns>
        DateTimeOffset? GetLastDarkCalibrationDate();

        /// <summary>
        /// 最後にWhite校正を行った日を取得します
        /// </summary>
        /// <returns>WhiteCalibrationを実行した日付。未実行の場合にはnullを返す。</returns>
        DateTimeOffset? GetLastWhiteCalibrationDate();

        /// <summary>
        /// 最後にGloss校正を行った日を取得します
        /// </summary>
        /// <returns>GlossCalibrationを実行した日付。未実行の場合にはnullを返す。</returns>
        DateTimeOffset? GetLastGlossCalibrationDate();

        /// <summary>
        /// 最後にUser校正を行った日を取得します
        /// </summary>
        /// <returns>UserCalibrationを実行した日付。未実行の場合にはnullを返す。</returns>
        DateTimeOffset? GetLastUserCalibrationDate();

        /// <summary>
        /// Dark校正の実行日を更新します
        /// </summary>
        void UpdateDarkCalibrationDate(DateTimeOffset? calibrationDate);

        /// <summary>
        /// White校正の実行日を更新します
        /// </summary>
        void UpdateWhiteCalibrationDate(DateTimeOffset? calibrationDate);

        /// <summary>
        /// Gloss校正の実行日を更新します
        /// </summary>
        void UpdateGlossCalibrationDate(DateTimeOffset? calibrationDate);

        /// <summary>
        /// User校正の実行日を更新します
        /// </summary>
        void UpdateUserCalibrationDate(DateTimeOffset? calibrationDate);
    }
}
