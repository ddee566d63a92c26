/*
 * Builds per-geometry spectrum tables from a measured data set for display and returns the table
 * currently shown as wavelength-to-value pairs. Assigning MeasuredData raises a property change,
 * and OnPropertyChanged uses it to rebuild the tables. CreateGroupTraitDatas resamples each
 * Spectrum bank onto a fixed wavelength grid, and DivideGroupTraitDatas splits the result into
 * left and right sets for the Multi6AngleLR trait type. SetGroupTraitDatas then publishes these as
 * collections A and B, and GetSpectrumData later reads the visible collection at SelectedIndex
 * through GetInputData. SensorInfo is read during the rebuild, so it must be assigned before
 * MeasuredData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
	public class SpectrumDataContorolViewModel : BindableBase, ISpectrumDataCopyControl
	{
		private MeasuredData _measuredData;

		private System.Collections.ObjectModel.ObservableCollection<GroupTraitData> _tabItemsA;
		private System.Collections.ObjectModel.ObservableCollection<GroupTraitData> _tabItemsB;
		private bool _isVisibleSelectDirection;
		private bool _isVisibleDataA;
		private bool _isVisibleDataB;
		private int _selectedIndex;
		private ISensorInfo _sensorInfo;
		public ISensorInfo SensorInfo
		{
			get => _sensorInfo;
			set => _sensorInfo = value;
		}

		public SpectrumDataContorolViewModel()
		{
		}

		public MeasuredData MeasuredData
		{
			get => _measuredData;
			set => SetProperty(ref _measuredData, value);
		}

		public System.Collections.ObjectModel.ObservableCollection<GroupTraitData> GroupTraitDatasA
		{
			get => _tabItemsA;
			set => SetProperty(ref _tabItemsA, value);
		}
		public System.Collections.ObjectModel.ObservableCollection<GroupTraitData> GroupTraitDatasB
		{
			get => _tabItemsB;
			set => SetProperty(ref _tabItemsB, value);
		}

		public bool IsVisibleSelectDirection
		{
			get => _isVisibleSelectDirection;
			set => SetProperty(ref _isVisibleSelectDirection, value);
		}
		public bool IsVisibleDataA
		{
			get => _isVisibleDataA;
			set => SetProperty(ref _isVisibleDataA, value);
		}
		public bool IsVisibleDataB
		{
			get => _isVisibleDataB;
			set => SetProperty(ref _isVisibleDataB, value);
		}

		public int SelectedIndex
		{
			get => _selectedIndex;
			set => SetProperty(ref _selectedIndex, value);
		}

		/// <summary>
		/// The rebuild runs after the base class has raised the notification, so each time
		/// SetProperty accepts a new MeasuredData, A and B are rebuilt.
		/// </summary>
		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
		{
			base.OnPropertyChanged(args);
			if (args.PropertyName == nameof(MeasuredData))
			{
				SetGroupTraitDatas(MeasuredData);
			}
		}

		/// <summary>
		/// スペクトルデータの取得
		/// </summary>
		/// <returns>スペクトルデータ</returns>
		public Dictionary<int, double> GetSpectrumData()
		{
			// The dictionary starts empty, so an empty dictionary is returned when neither A nor B
			// is visible. A is checked first and wins if both flags are set, and SelectedIndex
			// must lie within the visible collection.
			var items = new Dictionary<int,double>();
			if (IsVisibleDataA)
			{
				// DataAが表示中
				items = GetInputData(GroupTraitDatasA[SelectedIndex].SpectrumDataList.ToList());
			}

			else if (IsVisibleDataB)
			{
				// DataBが表示中
				items = GetInputData(GroupTraitDatasB[SelectedIndex].SpectrumDataList.ToList());
			}

			return items;
		}

		/// <summary>
		/// スペクトルデータの初期値設定
		/// </summary>
		/// <param name="data">スペクトルデータ</param>
		/// <param name="startLength">スペクトルデータの改行する間隔</param>
		public void PasteSpectrumData(string[] data, int startLength)
		{

		}

		private void SetGroupTraitDatas(MeasuredData measuredData)
		{
			var groupTraitDatas = CreateGroupTraitDatas(measuredData);
			// The sequences stay lazy until the ObservableCollection constructors below copy them.
			var result = DivideGroupTraitDatas(MeasuredData.Traits.Type, groupTraitDatas);

			if (result.Any())
			{
				GroupTraitDatasA = new System.Collections.ObjectModel.ObservableCollection<GroupTraitData>(result.First());

				// A second sequence exists only for Multi6AngleLR, where the first holds the left
				// geometries and the last holds the right ones; for other types GroupTraitDatasB
				// is not assigned here.
				if (result.Count() == 2)
				{
					GroupTraitDatasB = new System.Collections.ObjectModel.ObservableCollection<GroupTraitData>(result.Last());
				}
				IsVisibleDataA = true;
				IsVisibleDataB = false;
				// After each rebuild, collection A is shown, and the direction selector appears
				// only when there is a left/right split to choose between.
				IsVisibleSelectDirection = MeasuredData.Traits.Type == GroupTraitType.Multi6AngleLR;
			}
		}


		private IEnumerable<GroupTraitData> CreateGroupTraitDatas(MeasuredData data)
		{
			// The index i counts only the Spectrum banks, so the i-th Spectrum bank is paired with
			// Traits[i] below.
			var banks = data.Banks.Where((x) => x is Spectrum)
						.Select((x, i) => (x as Spectrum, i));

			foreach (var item in banks)
			{
				var spectrum = item.Item1;
				var targetIndex = item.Item2;

				GroupTraitData gt = new GroupTraitData(data.Traits[targetIndex]);

				Wavelength spectrumFrom = spectrum.From;
				Wavelength spectrumTo = spectrum.To;
				Wavelength pitch = spectrum.Pitch;

				var spectrumDatas = new List<SpectrumData>();

				// The fill range defaults to 360 to 740 nm when the sensor reports no limit.
				int from = SensorInfo.WavelengthFrom == null ? 360 : SensorInfo.WavelengthFrom.Value;
				int to = SensorInfo.WavelengthTo == null ? 740 : SensorInfo.WavelengthTo.Value;

				// The loop walks a fixed 300 to 800 nm grid in steps of the spectrum's pitch and
				// adds exactly one row per point; with a 10 nm pitch the points are 300, 310, …,
				// 790, which is 50 rows.
				for (int iter = 300; iter < 800; iter += pitch.Value_nm)
				{
					Wavelength wavelength = iter;
					// Points inside the fill range but below the measured start copy the first
					// measured value; for a 400–700 nm spectrum filled from 360, the points 360 to
					// 390 all get Value(400).
					if (from <= wavelength.Value_nm && wavelength < spectrumFrom)
					{
						// 最低波長未満
						spectrumDatas.Add(new SpectrumData(iter.ToString() + "nm", spectrum.Value(spectrumFrom)));
						continue;
					}
					// Points above the measured end, up to the fill limit, repeat the last
					// measured value; with the end at 700 and the limit at 740, the points 710 to
					// 740 get Value(700).
					if (spectrumTo < wavelength && wavelength.Value_nm <= to)
					{
						// 最高波長より大きい
						spectrumDatas.Add(new SpectrumData(iter.ToString() + "nm", spectrum.Value(spectrumTo)));
						continue;
					}

					// Points the spectrum contains take their own measured value.
					if (spectrum.Contains(wavelength))
					{
						// 測定範囲の波長
						spectrumDatas.Add(new SpectrumData(iter.ToString() + "nm", spectrum.Value(wavelength)));
						continue;
					}

					// Points outside both the fill range and the spectrum get an empty name, and
					// GetInputData drops such rows.
					spectrumDatas.Add(new SpectrumData(string.Empty, 0));

				}

				gt.SpectrumDataList = spectrumDatas;
				yield return gt;
			}
		}


		private IEnumerable<IEnumerable<GroupTraitData>> DivideGroupTraitDatas(GroupTraitType groupTraitType, IEnumerable<GroupTraitData> groupTraitDatas)
		{
			if (groupTraitType == GroupTraitType.Multi6AngleLR)
			{

				var left = new[]
			{
				new GroupTrait(Core.Property.Geometry.Geo_45_m15as_Left),
				new GroupTrait(Core.Property.Geometry.Geo_45_15as_Left),
				new GroupTrait(Core.Property.Geometry.Geo_45_25as_Left),
				new GroupTrait(Core.Property.Geometry.Geo_45_45as_Left),
				new GroupTrait(Core.Property.Geometry.Geo_45_75as_Left),
				new GroupTrait(Core.Property.Geometry.Geo_45_110as_Left),
			};

				var right = new[]
				{
				new GroupTrait(Core.Property.Geometry.Geo_45_m15as_Right),
				new GroupTrait(Core.Property.Geometry.Geo_45_15as_Right),
				new GroupTrait(Core.Property.Geometry.Geo_45_25as_Right),
				new GroupTrait(Core.Property.Geometry.Geo_45_45as_Right),
				new GroupTrait(Core.Property.Geometry.Geo_45_75as_Right),
				new GroupTrait(Core.Property.Geometry.Geo_45_110as_Right),
			};

				// This keeps the groups whose GroupTrait equals one of the six left geometries, in
				// their incoming order; the right set is filtered the same way.
				var gts = groupTraitDatas.Where((x) => left.Any((gt) => gt.Equals(x.GroupTrait)));
				yield return gts;

				gts = groupTraitDatas.Where((x) => right.Any((gt) => gt.Equals(x.GroupTrait)));
				yield return gts;
			}
			else
			{
				yield return groupTraitDatas;
			}
		}

		private Dictionary<int, double> GetInputData(List<SpectrumData> items)
		{
			var result = new Dictionary<int, double>();

			foreach (var item in items)
			{
				if (!string.IsNullOrEmpty(item.Name))
				{
					// The row name is turned back into an integer wavelength, so "450nm" with
					// value 12.3456 becomes key 450 and value 12.35. Math.Round without a mode
					// rounds halves to even.
					result.Add(int.Parse(item.Name.Replace("nm", "")), Math.Round(item.Value, 2));
				}
			}

			return result;
		}

		/// <summary>
		/// Holds one tab of rows: its geometry, a header taken once from DisplayString at
		/// construction, and the resampled rows that CreateGroupTraitDatas assigns.
		/// </summary>
		public class GroupTraitData
		{
			private readonly GroupTrait _groupTrait;
			private readonly string _header;

			public GroupTraitData(GroupTrait groupTrait)
			{
				_groupTrait = groupTrait;
				_header = groupTrait.DisplayString;
			}

			public GroupTrait GroupTrait => _groupTrait;
			public string Header => _header;

			private IEnumerable<SpectrumData> _spectrumDataList;
			public IEnumerable<SpectrumData> SpectrumDataList
			{
				get => _spectrumDataList;
				set => _spectrumDataList = value;
			}
		}

		/// <summary>
		/// Holds one immutable row: a wavelength label such as "450nm", or an empty string for
		/// padding, and its value.
		/// </summary>
		public class SpectrumData
		{
			private readonly string _name;
			private readonly double _value;
			public SpectrumData(string name, double value)
			{
				_name = name;
				_value = value;
			}

			public string Name => _name;
			public double Value => _value;
		}
	}
}
