/*
 * Maps a serialized type name from the core assembly onto a concrete CLR type when its short name
 * starts with "InspectionResultDTO", so the deserializer can resolve stored result DTOs.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Inspection.DTO.SubBinder
{
	public class InspectionResultDTOSubBinder : IWelrevelSerializationSubBinder
	{
		#region interface
		private string _assemblyName;
		public string BaseTypeName => "InspectionResultDTO";

		public bool TryBindToType( string assemblyName, string typeFullName, out Type t )
		{
			t = null;

			if ( assemblyName != _assemblyName )
				return false;

			// A nested type name keeps the part after the first '+'; any other name keeps its last
			// dotted segment. For example, "X.Y.InspectionResultDTO_V2" becomes
			// "InspectionResultDTO_V2", passes the prefix check, reaches default and binds to
			// InspectionResultDTO_V1.
			string typeNameString = typeFullName;
			if ( typeNameString.Contains( "+" ) )
				typeNameString = typeNameString.Split( '+' )[ 1 ];
			else
				typeNameString = typeNameString.Split( '.' ).Last();

			if ( !typeNameString.StartsWith( BaseTypeName ) )
				return false;

			switch ( typeNameString )
			{
				case "InspectionResultDTO_V1":
				default:
					t = typeof( Libs.Core.Property.DTO.InspectionResultDTO_V1 );
					break;
			}

			return true;
		}
		#endregion

		#region セットアップ
		public InspectionResultDTOSubBinder()
		{
			_assemblyName = "DradeVio.Welrevel.Libs.Core";
		}
		#endregion
	}
}
