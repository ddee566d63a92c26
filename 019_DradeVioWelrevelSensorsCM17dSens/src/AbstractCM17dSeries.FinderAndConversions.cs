/*
 * Part of the CM-17d sensor class that moves data between the SDK's native structures and .NET
 * types, and wraps a few SDK queries. Finder frames come from the SDK as packed integers and are
 * unpacked into a 24-bit Bitmap for the view. Job bitmaps go the other way: they are packed into
 * the SDK's integer array. Most SDK calls pass their result code to SetWarningStatus, and finder
 * and calibration calls also update the shared _status object. Several ISensor members here either
 * throw NotSupportedException or do nothing for this sensor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;
using Newtonsoft.Json;
using Prism.Mvvm;
using CM17d_MeasurementModeEnum = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dMeasurementModeEnum;
using CM17d_SpecularComponentEnum = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dSpecularComponentEnum;
using CM17d_MeasurementAreaEnum = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dMeasurementAreaEnum;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public abstract partial class AbstractCM17dSeries : BindableBase, ISensor
    {
        private void MeasuredWarningStatus(DradeVio.Welrevel.Libs.Sensor.Cmmisdk.CmmisdkAdaptor.ResultCodeEnum resultCode, ref bool isOutOfColorRange,ref bool isOutoOfGlossRange)
        {
            // The SDK fills the shared _warnings field and both range flags through the ref
            // arguments, so callers read the flags after the call returns.
            _sdk.GetMeasuredWarning(ref _warnings, ref isOutOfColorRange, ref isOutoOfGlossRange);
        }

        public CalibrationHistory GetMeasurementInt()
        {
            // The area depends only on MeasurementArea: MAV gives 17 and any other value gives 13.
            // Specular component and UV condition are always reported as 100.
            return new CalibrationHistory
            {
                MeasurementArea = MeasurementArea == CM17d_MeasurementAreaEnum.MAV ? 17 : 13,
                SpecularComponent = 100,
                UvCondition = 100
            };
        }

        #region 機能：ファインダー

        /// <summary>
        /// sensor_open_finder。ファインダーを開く。
        /// </summary>
        [Execute]
        public void OpenFinder()
        {
            // The SDK finder is enabled before the status flag is set, so the flag is only raised
            // once the enable call has been made.
            SetFinderEnable();
            _status.IsViewFinderActive = true;
        }

        /// <summary>
        /// sensor_close_finder。ファインダーを閉じる。
        /// </summary>
        [Execute]
        public void CloseFinder()
        {
            // The SDK finder is disabled first, then the status flag is cleared.
            SetFinderDisable();
            _status.IsViewFinderActive = false;
        }

        /// <summary>
        /// ファインダーイメージを取得する
        /// </summary>
        [Execute]
        public void GetFinderImage()
        {
            var finderImage = default(CMMISDK_FinderImage);
            // The SDK result code goes through SetWarningStatus, but the frame is still converted
            // and assigned afterwards.
            SetWarningStatus(_sdk.GetFinderImage(out finderImage));

            ConvertFinderImageToBitmap(finderImage, out var image);

            FinderImage = image;
        }

        private void SetFinderDisable()
        {
            // Passing 0 turns the finder off; OpenFinder uses SetFinderEnable to turn it on.
            SetWarningStatus(_sdk.SetFinderEnable( 0));
        }

        /// <summary>
        /// CMMISDK_FinderImage型のイメージデータをSystem.Drawing.Bitmapに変換する
        /// </summary>
        /// <param name="finderImage">CMMISDK_FinderImage型のイメージデータ</param>
        /// <param name="outImage">ViewModelへ渡す用のイメージデータ</param>
        private void ConvertFinderImageToBitmap(CMMISDK_FinderImage finderImage, out Bitmap outImage)
        {
            // The bitmap takes its size from the frame, so a frame of any width and height gives
            // an image of the same size.
            outImage = new Bitmap(finderImage.width, finderImage.height);

            Int32 buffer;
            // The bits are locked as 24bppRgb, so each pixel is written as three bytes in blue,
            // green, red memory order. UnlockBits then writes the buffer back into the bitmap.
            BitmapData bitmapData = outImage.LockBits(new Rectangle(0, 0, outImage.Width, outImage.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            IntPtr destPointer = bitmapData.Scan0;
            for (int y = 0; y < finderImage.height; y++)
            {
                // The SDK frame is packed with no row padding, so row y starts at y * width. The
                // bitmap rows are Stride bytes apart, and Stride can be larger than width times
                // the pixel step.
                int yBuffer = y * finderImage.width;
                int yStride = bitmapData.Stride * y;

                for (int x = 0; x < finderImage.width; x++)
                {
                    buffer = finderImage.data[yBuffer + x];
                    // The mask and shift constants pull the red and green channels out of one
                    // packed integer; blue is the low bits and needs only a mask.
                    var color = Color.FromArgb((buffer & MASK_RED) >> SHIFT_DIGIT_NUM_RED, (buffer & MASK_GREEN) >> SHIFT_DIGIT_NUM_GREEN, buffer & MASK_BLUE);
                    // For example, pixel (x=3, y=2) is read from data[2 * width + 3] and written
                    // at 3 * IMAGE_ADDRESS_POSITION_ADJUSTMENT + 2 * Stride in the locked buffer.
                    int index = x * IMAGE_ADDRESS_POSITION_ADJUSTMENT + yStride;
                    Marshal.WriteByte(destPointer, index, color.B);
                    Marshal.WriteByte(destPointer, index + 1, color.G);
                    Marshal.WriteByte(destPointer, index + 2, color.R);
                }
            }

            // UnlockBits commits the written bytes to outImage; the image must not be used until
            // it has been unlocked.
            outImage.UnlockBits(bitmapData);
            bitmapData = null;
        }

        /// <summary>
        /// ViewのBindingResolution注意
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void ResizeBitmap(ref Bitmap originalImage, int width = 320, int height = 320)
        {
            // Draws the source stretched into a width by height Bitmap, 320 by 320 by default, and
            // replaces the caller's reference with the new image.
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            destImage.SetResolution(originalImage.HorizontalResolution, originalImage.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                using (var wrapMode = new ImageAttributes())
                {
                    // With TileFlipXY, bicubic sampling at the image edges reads mirrored pixels
                    // instead of blending in a border colour.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(originalImage, destRect, 0, 0,
                        originalImage.Width, originalImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            originalImage = destImage;
        }

        #endregion

        #region 機能：年間校正(yyyy/mm/dd)

        /// <summary>
        /// sensor_get_annual_calibration_date_and_interval_current。年間校正日と校正間隔を取得する。
        /// </summary>
        /// <param name="annualCalibrationDate"></param>
        /// <param name="annualCalibrationInterval"></param>
        [Execute]
        public void GetNextAnnualCalibrationDate(out DateTime annualCalibrationDate, out int annualCalibrationInterval, out DateTime nextAnnualCalibrationDate)
        {
            TheLogger.AnalyseDebug($"", "start CM-17dSeries.GetAnnualCalibrationDate()", @"{0}\{1}: {2}", 3089);

            // The calibration date and the interval are read in separate SDK calls, and each
            // result code is passed to SetWarningStatus.
            SetWarningStatus(_sdk.GetAnnualCalibrationDate(out annualCalibrationDate));
            SetWarningStatus(_sdk.GetAnnualCalibrationInterval(out annualCalibrationInterval));

            // The interval is counted in months. AddMonths clamps to the last valid day, so a date
            // on the 31st moved to a shorter month lands on that month's last day.
            nextAnnualCalibrationDate = annualCalibrationDate.AddMonths(annualCalibrationInterval);

            _status.NextAnnualCalibrationDate = nextAnnualCalibrationDate;
            _status.LastAnnualCalibrationDate = annualCalibrationDate;
        }

        #endregion

        #region 機能：ジョブ編集

        /// <summary>
        /// JobInfo型 → CMMISDK_JobInfo型
        /// </summary>
        /// <param name="jobInfo"></param>
        /// <param name="outJobInfo"></param>
        private void ConvertToCMMISDK_JobInfo(in JobInfo jobInfo, out CMMISDK_JobInfo outJobInfo)
        {
            // The name is converted to a 32-byte array, and the boolean loop flag becomes 1 or 0
            // in the native structure.
            outJobInfo = new CMMISDK_JobInfo
            {
                name = ConvertByteArray(jobInfo.JobName, 32),
                step_count = jobInfo.StepCount,
                step_loop = jobInfo.StepLoop ? 1 : 0
            };
        }

        /// <summary>
        /// JobImage型 → CMMISDK_JobImage型
        /// </summary>
        /// <param name="jobImage"></param>
        /// <param name="outJobImage"></param>
        private void ConvertToCMMISDK_JobImage(in JobImage jobImage, out CMMISDK_JobImage outJobImage)
        {
            // Job images are fixed at 240 by 128 pixels. The image data is filled in afterwards
            // from the JobImage's bitmap.
            outJobImage = new CMMISDK_JobImage
            {
                width = 240,
                height = 128,
                name = ConvertByteArray(jobImage.ImageName, 32)
            };

            var image = jobImage.Image;
            ConvertBitmapToJobImage(image, out outJobImage.data);
        }

        /// <summary>
        /// Bitmap型 → CMMISDK_JobImage.data型
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="sdkImageData"></param>
        private void ConvertBitmapToJobImage(in Bitmap bitmap, out int[] sdkImageData)
        {
            // Only the top-left 240 by 128 region of the bitmap is read. LockBits throws if the
            // bitmap is smaller than that rectangle.
            sdkImageData = new int[153600];

            int height = 128;
            int width = 240;

            var rect = new Rectangle(0, 0, width, height);
            var bitmapData = bitmap.LockBits(
                rect,
                ImageLockMode.ReadOnly,
                PixelFormat.Format24bppRgb);


            // try/finally makes sure the bitmap is unlocked even when a read throws.
            try
            {
                var originalAddressPointer = bitmapData.Scan0;

                for (int y = 0; y < height; y++)
                {
                    int yBuffer = y * width;
                    int yStride = bitmapData.Stride * y;

                    for (int x = 0; x < width; x++)
                    {
                        // The source bytes lie in blue, green, red order because of the 24bppRgb
                        // lock. Offsets step by the per-pixel constant within a row and by Stride
                        // between rows.
                        int originalBuffer = x * IMAGE_ADDRESS_POSITION_ADJUSTMENT + yStride;
                        Byte valueB = Marshal.ReadByte(
                            originalAddressPointer,
                            originalBuffer);
                        Byte valueG = Marshal.ReadByte(
                            originalAddressPointer,
                            originalBuffer + 1);
                        Byte valueR = Marshal.ReadByte(
                            originalAddressPointer,
                            originalBuffer + 2);

                        // This packs the channels the same way ConvertFinderImageToBitmap unpacks
                        // them, so the two conversions use the same shift constants.
                        sdkImageData[yBuffer + x] = valueR << SHIFT_DIGIT_NUM_RED |
                                                    valueG << SHIFT_DIGIT_NUM_GREEN |
                                                    valueB;

                        if (sdkImageData[yBuffer + x] < 0)
                        {
                            // 念のため設定しておく
                            sdkImageData[yBuffer + x] = 0x00000000;
                        }
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(bitmapData);
            }

            bitmapData = null;
        }

        /// <summary>
        /// MeasurementCondition.Dataのプロパティから各条件を設定用のメソッドへ引数を渡すメソッド。
        /// ViewModelはしていのプロパティを変更するだけでいいようにこのメソッドを用いる
        /// </summary>
        protected void UpdateMeasurementConditionDataProperty(CM17d_MeasurementAreaEnum measurementArea,
            CM17d_MeasurementModeEnum measurementMode,
            bool isOutputMinus
            )
        {
            // Only these three properties are assigned; whatever their setters do is what applies
            // the new conditions.
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            IsOutputMinus = isOutputMinus;
        }

        #endregion

        public void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData)
        {
            // This sensor has no user index store, so callers must expect NotSupportedException.
            throw new NotSupportedException();
        }

        #region SensorUserIndex

        /// <summary>
        /// ユーザー定数を更新
        /// </summary>
        /// <param name="sensorUserIndexData"></param>
        public void SetUserIndex(SensorUserIndexData sensorUserIndexData)
        {
            // Updating a user index is not supported either; the call always throws.
            throw new NotSupportedException();
        }

        #endregion

        #region UseSaveSampleTemperature

        /// <summary>
        /// Accepts the flag and does nothing with it for this sensor.
        /// </summary>
        public void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature)
        {
        }
        #endregion

        #region PointerController
        public void SetPointerEnable(bool enable, bool frameEnable)
        {
            //Nothing to do.
        }
        #endregion

        #region 機能：校正環境情報
        /// <summary>
        /// sensor_get_note_of_cal_environment。校正環境情報を取得する(現在非サポート)。
        /// </summary>
        /// <param name="environmentTemperature">環境温度(「Not available.」固定)</param>
        /// <param name="environmentHumidity">環境湿度(「Not available.」固定)</param>
        public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
        {
            // Despite the parameter docs, the out values are never assigned because the method
            // throws first.
            throw new NotSupportedException();
        }
        #endregion

        [Execute]
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            // The list is cached after the first successful build, so the SDK capability query
            // runs only once per instance.
            if (_availableIlluminants != null)
            {
                return _availableIlluminants;
            }
            var capability = default(CMMISDK_Capability);
            // Capability index 0 is queried, and its result code is not passed to
            // SetWarningStatus.
            _sdk.GetCapabilityOfIlluminant(0, out capability);
            // Each SDK illuminant is mapped to the sensor enum and then to the shared
            // IlluminantEnum. NONE entries and duplicates are removed, and the result is stored as
            // an array.
            _availableIlluminants = capability.list.Cast<_CMMISDK_Illuminant>()
                                   .Select(x => x.ConvertToSensorIlluminantEnum().ConvertToIlluminantEnum())
                                   .Where(x => x != IlluminantEnum.NONE)
                                   .Distinct()
                                   .ToArray();
            return _availableIlluminants;
        }

        #region Implements of ISensorWavelengthCorrection

        #region Implements of ISensor

        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            // Inside the explicit implementation, this.SetWhiteCalibrationData binds to the
            // class's own method rather than back to the interface member, so the call does not
            // recurse.
            this.SetWhiteCalibrationData(condition, whiteCalId, data);
        }


        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            // Forwards to the class's own SetUserCalibrationData in the same way, without
            // recursing.
            this.SetUserCalibrationData(condition, userCalId, data);
        }

        #endregion

        #endregion

        #region Tolerance

        private CMMISDK_ToleranceData GetTolerance(_CMMISDK_ToleranceType toleranceType, int obsIll, _CMMISDK_ToleranceId toleranceId)
        {
            var data = default(CMMISDK_ToleranceData);
            // The result code goes to SetWarningStatus, and the struct the SDK wrote is returned
            // as is, with no further checks.
            SetWarningStatus(_sdk.GetTolerance(
                toleranceType,
                obsIll,
                toleranceId,
                    out data
                ));

            return data;
        }

        private CMMISDK_ParametricCoef GetParametric(_CMMISDK_ToleranceType toleranceType, _CMMISDK_ParametricId parametricId)
        {
            var data = default(CMMISDK_ParametricCoef);
            // Same pattern as GetTolerance: the result is reported and the parametric coefficients
            // are returned as filled by the SDK.
            SetWarningStatus(_sdk.GetParametric(
                toleranceType,
                parametricId,
                    out data
                ));

            return data;
        }

        #endregion

        /// <summary>
        /// リモート測定を開始する。
        /// </summary>
        private void StartRemoteMeasureTask()
        {
            // The remote measurement work is given the token of _remoteCts, so cancelling that
            // source is how it is stopped.
            RemoteMeasureTask(_remoteCts.Token);
        }
    }
}
