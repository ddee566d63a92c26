/*
 * Carries one child inspection step's data as a version-1 JSON record: type id, title, state,
 * settings, a list of results, the SelectedN_th value and a summary flag. Each property reads and
 * writes a private field, and Json.NET uses the property names as the JSON keys.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO
{
	public class ChildStepDTOBase_v1 : IInspectionStepDTO, IWelrevelSerializable
	{
		private int _typeId;
		private string _title;
		private InspectionState _state;
		private IInspectionSettingsDTO _settings;
		private List<IInspectionResultDTO> _results;

		private int _selectedNth;
		private bool _summaryVisibility;

		public ChildStepDTOBase_v1() { }
		/// <summary>
		/// Copies every property from dto. Settings and Results are reference assignments, so both
		/// objects then share the same settings object and the same result list.
		/// </summary>
		public ChildStepDTOBase_v1( ChildStepDTOBase_v1 dto )
		{
			TypeId = dto.TypeId;
			Title = dto.Title;
			State = dto.State;
			Settings = dto.Settings;
			Results = dto.Results;
			SelectedN_th = dto.SelectedN_th;
			SummaryVisibility = dto.SummaryVisibility;
		}

		public int Version => 1;

		/// <summary>
		/// nameof ignores the space inside the parentheses, so the key is the plain property name.
		/// </summary>
		[JsonProperty(nameof(TypeId ))]
		public int TypeId { get => _typeId; set => _typeId = value; }

		[JsonProperty(nameof(Title))]
		public string Title { get => _title; set => _title = value; }

		[JsonProperty(nameof(State))]
		public InspectionState State { get => _state; set => _state = value; }

		[JsonProperty(nameof(Settings))]
		public IInspectionSettingsDTO Settings { get => _settings; set => _settings = value; }

		[JsonProperty(nameof(Results))]
		public List<IInspectionResultDTO> Results { get => _results; set => _results = value; }

		[JsonProperty(nameof(SelectedN_th))]
		public int SelectedN_th { get => _selectedNth; set => _selectedNth = value; }

		[JsonProperty(nameof(SummaryVisibility))]
		public bool SummaryVisibility { get => _summaryVisibility; set => _summaryVisibility = value; }
	}
}
