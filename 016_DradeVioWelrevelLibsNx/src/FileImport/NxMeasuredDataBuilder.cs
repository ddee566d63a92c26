/*
 * Turns one imported measurement record into sample and no-sample builders for spectrum, XYZ,
 * colorimetric and gloss values. The constructor reads the record's instrument attributes and
 * wavelength range once into a SensorInfo. Each New* method then asks the base MeasuredDataBuilder
 * for an empty builder, fills it with the caller's values, and stamps it with that same device
 * identity. Because the methods are declared with new rather than override, callers holding the
 * object as a MeasuredDataBuilder reach the base versions and get none of this stamping.
 */
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using static DradeVio.Welrevel.Libs.Core.ColorGloss;
using static DradeVio.Welrevel.Libs.Core.Colorimetric;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DataBuilder;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    /// <summary>
    /// MeasuredDataBuilderのラッパークラスです。
    /// </summary>
    public class NxMeasuredDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// 測定データ情報のppbクラスオブジェクト
        /// </summary>
        private BaseData _baseData;
        /// <summary>
        /// 機器情報
        /// </summary>
        private SensorInfo _info;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="at">アプリケーション情報。</param>
        /// <param name="data">ファイル情報の測定データ情報。</param>
        public NxMeasuredDataBuilder(DataAttribute at, BaseData data) : base(at)
        {
            // The record is kept, but only _info is read after construction, so every builder from
            // one instance shares the same device identity and wavelength grid.
            _baseData = data;

            _info = new SensorInfo();
            // Attribute ids 2000 to 2003 each map to one identity field through the matching
            // MesFileData converter. When an id appears more than once, only its first entry is
            // used. When an id is missing, the field becomes an empty-string value object.
            if (data.instrumentAttributeList.Any(a => a.id == 2000))
            {
                _info.Name = MesFileData.ConvertDeviceModel(
                    data.instrumentAttributeList.Where(a => a.id == 2000).First().settingString);
            }
            else
            {
                _info.Name = new DeviceModel(string.Empty);
            }

            // The wavelength grid is set only for a positive minimum. The size counts both ends:
            // for example, 400 to 700 at pitch 10 gives (700 - 400) / 10 + 1 = 31 points.
            if (data.minWavelength > 0)
            {
                _info.WavelengthFrom = new SensorWavelengthFrom(data.minWavelength);
                _info.WavelengthTo = new SensorWavelengthTo(data.maxWavelength);
                _info.WavelengthPitch = new SensorWavelengthPitch(data.pitch);
                _info.WavelengthSize = new SensorWavelengthSize((data.maxWavelength - data.minWavelength) / data.pitch + 1);
            }

            if (data.instrumentAttributeList.Any(a => a.id == 2001))
            {
                _info.Variation = MesFileData.ConvertDeviceVariation(
                    data.instrumentAttributeList.Where(a => a.id == 2001).First().settingString);
            }
            else
            {
                _info.Variation = new DeviceVariation(string.Empty);
            }

            if (data.instrumentAttributeList.Any(a => a.id == 2002))
            {
                _info.Serial = MesFileData.ConvertDeviceSerial(
                    data.instrumentAttributeList.Where(a => a.id == 2002).First().settingString);
            }
            else
            {
                _info.Serial = new DeviceSerial(string.Empty);
            }

            if (data.instrumentAttributeList.Any(a => a.id == 2003))
            {
                _info.FirmwareVersion = MesFileData.ConvertDeviceFirmwareVersion(
                    data.instrumentAttributeList.Where(a => a.id == 2003).First().settingString);
            }
            else
            {
                _info.FirmwareVersion = new DeviceFirmwareVersion(string.Empty);
            }
        }

        /// <summary>
        /// 分光データを生成する。
        /// </summary>
        /// <param name="spectrumValue">分光値</param>
        /// <returns>Spectrumビルダークラスを返却する。</returns>
        public new SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            // 配列の要素数チェック
            if (spectrumValue.Length != _info.WavelengthSize.Value)
            {
                // The array must have exactly as many values as the grid built in the constructor.
                // With the 31-point grid above, a 30-element array stops here before any builder
                // is created.
                throw new WelrevelApplicationException("LinCom0007", ""); // LinCom0007=分光値の波長数が正しくありません。
            }

            // The grid start, pitch and size come from the constructor's values, not from the
            // array. The array only supplies the data points.
            var bdr = base.NewSpectrum();
            bdr.From(_info.WavelengthFrom.Value).Pitch(_info.WavelengthPitch.Value).Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return bdr;
        }

        /// <summary>
        /// 表色値を生成する。
        /// </summary>
        /// <param name="x">X値</param>
        /// <param name="y">Y値</param>
        /// <param name="z">Z値</param>
        /// <param name="ill">照明体</param>
        /// <param name="obs">視野角</param>
        /// <returns>XYZビルダークラスを返却する。</returns>
        public new XYZBuilder NewColor(double x, double y, double z, IlluminantEnum ill, ObserverEnum obs)
        {
            // This calls the inherited parameterless NewColor, because the only shown overload
            // takes five arguments. The result is then filled in the same order as the spectrum:
            // values, illuminant and observer, firmware and manufacturer properties, and finally
            // the device.
            var bdr = NewColor();
            bdr.X(x).Y(y).Z(z).Illuminant(ill).Observer(obs)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return bdr;
        }

        /// <summary>
        /// 測色値を生成する
        /// </summary>
        /// <param name="data">色度値出力データ</param>
        /// <returns></returns>
        public new ColorimetricBuilder NewColorimetric(Dictionary<ColorimetricTypeEnum, string> data)
        {
            // Only the device identity is added to the dictionary of colorimetric values. Unlike
            // the spectrum and XYZ builders, no firmware or manufacturer property is attached.
            var bdr = base.NewColorimetric();
            bdr.ColorimetricDictionary(data).MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return bdr;
        }

        /// <summary>
        /// 光沢値を生成する。
        /// </summary>
        /// <param name="glossValue">光沢値</param>
        /// <returns>Glossビルダークラスを返却する。</returns>
        public new GlossBuilder NewGloss(double glossValue)
        {
            var bdr = NewGloss();
            // The geometry is always set to 60/60 degrees, whatever instrument produced the value.
            // The builder also gets no firmware or manufacturer property.
            bdr.Value(glossValue).Geometry(ColorGloss.GeometryEnum.Deg60_60).MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return bdr;
        }

        /// <summary>
        /// 測定データ情報の下地（サンプル無し）を取得
        /// </summary>
        /// <param name="spectrumValue">下地分光値</param>
        /// <returns></returns>
        public new SpectrumBuilder NewNoSampleSpectrum(double[] spectrumValue)
        {
            // This fills the no-sample builder with the same grid and device stamping as
            // NewSpectrum. It has no length check, so the array is passed to Data without being
            // compared with the grid size.
            var bdr = base.NewNoSampleSpectrum();
            bdr.From(_info.WavelengthFrom.Value).Pitch(_info.WavelengthPitch.Value).Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);

            return bdr;
        }

        /// <summary>
        /// 測定データ情報の下地（サンプル無し）を取得
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="ill"></param>
        /// <param name="obs"></param>
        /// <returns></returns>
        public new XYZBuilder NewNoSampleColor(double x, double y, double z, IlluminantEnum ill, ObserverEnum obs)
        {
            // The same chain as NewColor, started from the base's no-sample XYZ builder instead of
            // the sample one.
            var bdr = base.NewNoSampleColor();
            bdr.X(x).Y(y).Z(z).Illuminant(ill).Observer(obs)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);

            return bdr;
        }
    }
}
