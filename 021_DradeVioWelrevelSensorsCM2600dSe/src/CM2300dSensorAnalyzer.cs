/*
 * Serves as the CM-2300d analyzer through one lazily created shared instance, passing property
 * lookup, spectral maximum and text checks on to a GeneralMeasuredDataAnalyzer. SetSensor stores
 * the sensor in that shared instance. IsValidText reads the sensor's language to pick the
 * allowed-character pattern. GetMeasurementCondition builds a CM2300dMeasurementCondition from the
 * distinct specular components found in the measured data, with the area fixed to MAV.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
	/// <summary>
	/// CM-2300dシリーズ向けのSensorAnalyzer。
	/// SensorAnalyzerが担う機能のうち、CM-2300dシリーズでも採用できるものについては
	///　GeneralMeasuredDataAnalyzerをそのまま使用する
	/// </summary>
	public class CM2300dSensorAnalyzer : ISensorAnalyzer
	{
		/// <summary>
		/// Created on first access to Instance and then reused, so every caller shares the sensor
		/// and language stored in it.
		/// </summary>
		static CM2300dSensorAnalyzer _this = null;

		#region プロパティ

		/// <summary>
		/// Usable Characters for Sensor
		/// </summary>
		private readonly string UsableCharactorsPatternJp = "[ぁ-んァ-ンa-zA-Z0-9/ +\\-＿\\-／]";

		/// <summary>
		/// Matches one printable ASCII character, from space through tilde.
		/// </summary>
		private readonly string UsableCharactorsPatternOther = "[ -~]";

		/// <summary>
		/// Japanese selects the Japanese pattern; English, German, French, Spanish, Italian and
		/// Unknown all get the ASCII pattern. The language is whatever the last IsValidText call
		/// set.
		/// </summary>
		public string UsableCharactorsPattern
		{
			get
			{
				// JP判定以外全部other判定
				if (this._sensorLangage == SensorLanguageEnum.Japanese)
				{
					return UsableCharactorsPatternJp;
				}
				else
				{
					return UsableCharactorsPatternOther;
				}
			}
		}
		#endregion

		public static CM2300dSensorAnalyzer Instance
		{
			get
			{
				return GetInstance();
			}
		}

		private static CM2300dSensorAnalyzer GetInstance()
		{
			if (_this == null)
			{
				_this = new CM2300dSensorAnalyzer();
			}
			return _this;
		}

		/// <summary>
		/// Set by SetSensor and shared across callers through the single instance; read only by
		/// IsValidText.
		/// </summary>
		private ISensor _sensor;

		private GeneralMeasuredDataAnalyzer _generalAnalyzer;

		/// <summary>
		/// Written only through SetLanguageSetting, which only IsValidText calls.
		/// </summary>
		private SensorLanguageEnum _sensorLangage;

		private CM2300dSensorAnalyzer()
		{
			this._generalAnalyzer = new GeneralMeasuredDataAnalyzer();
		}

		/// <summary>
		/// コードが読みづらくなるので、インスタンスを返すように変更。
		/// </summary>
		public ISensorAnalyzer SetSensor(ISensor realSensor)
		{

			// Returning this lets callers chain, as in Instance.SetSensor(s).IsValidText(text).
			this._sensor = realSensor;
			return this;
		}

		/// <summary>
		/// 指定されたプロパティ値を返す
		/// </summary>
		public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
		{
			return this._generalAnalyzer.GetProperties<T>(measuredData, pCode);
		}

		/// <summary>
		/// 測定条件を返す
		/// </summary>
		public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
		{
			// Distinct reduces the repeated per-record values to the set of components actually
			// measured.
			var specularComponents = this._generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();

			// The area is always MAV and is not read from the measured data.
			return new CM2300dMeasurementCondition()
				{
					MeasurementArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
					SpecularComponent = ConvertSpecularComponent(specularComponents),
				};
		}

		public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
		{
			return this.GetMeasurementCondition(measuredData);
		}

		/// <summary>
		/// Check Text
		/// </summary>
		public bool IsValidText(string text)
		{
			// If the sensor is not an AbstractCM2600dSeries, including when none was set, the
			// language is not refreshed and the earlier value stays in effect.
			if (this._sensor is AbstractCM2600dSeries)
			{
				var s = (this._sensor as AbstractCM2600dSeries);
				SensorLanguageEnum lang;
				switch (s.SensorLanguage)
				{
					case CM2600dConst.CM2600dSensorLanguageEnum.English:
						lang = SensorLanguageEnum.English;
						break;
					case CM2600dConst.CM2600dSensorLanguageEnum.Japanese:
						lang = SensorLanguageEnum.Japanese;
						break;
					case CM2600dConst.CM2600dSensorLanguageEnum.German:
						lang = SensorLanguageEnum.German;
						break;
					case CM2600dConst.CM2600dSensorLanguageEnum.French:
						lang = SensorLanguageEnum.French;
						break;
					case CM2600dConst.CM2600dSensorLanguageEnum.Spanish:
						lang = SensorLanguageEnum.Spanish;
						break;
					case CM2600dConst.CM2600dSensorLanguageEnum.Italian:
						lang = SensorLanguageEnum.Italian;
						break;
					// A device language with no mapping becomes Unknown, which falls through to
					// the ASCII pattern.
					default:
						lang = SensorLanguageEnum.Unknown;
						break;
				}


				this.SetLanguageSetting(lang);
			}

			// Text may be at most 16 characters, each matching the pattern chosen above; the
			// actual check is done by the general analyzer.
			var validator = new TextValidator()
			{
				MaxLength = 16,
				UsableCharactorsPattern = UsableCharactorsPattern,
			};
			return this._generalAnalyzer.IsValidText(validator, text);
		}

		/// <summary>
		/// 最大の分光値を返す
		/// </summary>
		public double? GetMaxSpectralValue(MeasuredData measuredData)
		{
			return this._generalAnalyzer.GetMaxSpectralValue(measuredData);
		}

		#region プライベートメソッド

		/// <summary>
		/// 測定された正反射成分から、CM-2300dシリーズでの読み取り方式を判定する。
		/// </summary>
		private CM2600dConst.CM2600dSpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents)
		{
			// For example, data holding both SCI and SCE records gives the distinct set {SCI,
			// SCE}, count 2, so the result is SCI_SCE.
			if (specularComponents.Count() > 1)
			{
				return CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE;
			}
			else
			{
				if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
				{
					return CM2600dConst.CM2600dSpecularComponentEnum.SCI;
				}
				else if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
				{
					return CM2600dConst.CM2600dSpecularComponentEnum.SCE;
				}
				else
				{
					// Any other first value falls back to SCI.
					return CM2600dConst.CM2600dSpecularComponentEnum.SCI;
				}
			}
		}

		/// <summary>
		/// Set language for current device
		/// </summary>
		private void SetLanguageSetting(SensorLanguageEnum lang)
		{
			this._sensorLangage = lang;
		}

		#endregion
	}
}
