/*
 * Holds a parent inspection step's data as a version-1 JSON record: its state, comment and
 * settings, the selected result, and a list of child step DTOs, so a whole step tree serializes as
 * nested objects. ParentStepBase.ToDTO_v1 fills one of these. The copy constructor copies only the
 * top level.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO
{
	[JsonObject( "ParentStepDTOBase" )]
	public class ParentStepDTOBase_v1 : IInspectionStepDTO, IWelrevelSerializable
	{
		private int _typeId;
		private string _title;
		private InspectionState _state;
		private string _comment;
		private IInspectionSettingsDTO _settings;
		private IInspectionResultDTO _mySelectedResult;
		private List<IInspectionStepDTO> _children;

		public ParentStepDTOBase_v1()
		{
		}

		/// <summary>
		/// The child list, settings and selected result are shared by reference with rhs, not
		/// duplicated.
		/// </summary>
		public ParentStepDTOBase_v1( ParentStepDTOBase_v1 rhs )
		{
			TypeId = rhs.TypeId;
			Title = rhs.Title;
			State = rhs.State;
			Comment = rhs.Comment;
			Settings = rhs.Settings;
			SelectedResult = rhs.SelectedResult;
			Children = rhs.Children;
		}

		public int Version => 1;

		/// <summary>
		/// This key is the literal string including its trailing space, so stored JSON must carry
		/// exactly that key for TypeId to be read.
		/// </summary>
		[JsonProperty( "TypeId " )]
		public int TypeId { get => _typeId; set => _typeId = value; }

		[JsonProperty( nameof( Title ) )]
		public string Title { get => _title; set => _title = value; }

		[JsonProperty( nameof( State ) )]
		public InspectionState State { get => _state; set => _state = value; }

		[JsonProperty( nameof( Comment ) )]
		public string Comment { get => _comment; set => _comment = value; }

		[JsonProperty( nameof( Settings ) )]
		public IInspectionSettingsDTO Settings { get => _settings; set => _settings = value; }

		[JsonProperty( nameof( SelectedResult ) )]
		public IInspectionResultDTO SelectedResult { get => _mySelectedResult; set => _mySelectedResult = value; }

		[JsonProperty( nameof( Children ) )]
		public List<IInspectionStepDTO> Children { get => _children; set => _children = value; }
	}
}
