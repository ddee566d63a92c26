using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    ///  Master target
    /// </summary>
	public class MasterTarget : Target
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataId"></param>
		/// <param name="date"></param>
		/// <param name="history"></param>
		/// <param name="data"></param>
		/// <param name="tags"></param>
		/// <param name="additionalInfomation"></param>
		/// <param name="tolerance"></param>
		/// <param name="sampleMesCond"></param>
		/// <param name="user">Creating user (null: the login user)</param>
		public MasterTarget(DataGUID dataId, CreatedDate date,
								DataHistoryCollection history,
								MeasuredData data,
								DataTagCollection tags,
								AdditionalInfomation additionalInfomation,
								BankToleranceCollection tolerance,
								SampleMeasurementCondition sampleMesCond,
								UserName user = null
							)
		  : base(dataId, date, history, data, tags, additionalInfomation, tolerance, sampleMesCond, user)
		{
			// The data ID is checked after the base constructor has already run, so it guards the
			// final object and does not stop base work on a null ID.
			WelrevelAssert.Assert(
				dataId != null,
				Resources.INVALID_PROPERTY,
				Resources.DataID);
		}

		#region

		/// <summary>
		/// From DTO
		/// </summary>
		/// <param name="dto"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		public static MasterTarget FromDTO(IMasterTargetDTO dto, UserDefinedInformationList source)
		{
			// A null DTO is reported as a read-data failure, matching the working target loader.
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.InputDtoModeler, "");
			}
			// Only version 1 is readable; any other version throws NotImplementedException.
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto, source);
			}
			throw new System.NotImplementedException();
		}

        /// <summary>
        /// From DTO
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="source"></param>
        /// <returns></returns>
		private static MasterTarget FromDTO_V1(IMasterTargetDTO dto, UserDefinedInformationList source)
		{
			// A DTO claiming version 1 that is not MasterTargetDTO_V1 is treated as unreadable.
			if (!(dto is MasterTargetDTO_V1 targetDTO))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}

			var dataId = DataGUID.FromDTO(targetDTO.DataID);
			var history = DataHistoryCollection.FromDTO(targetDTO.History);
			var data = MeasuredData.FromDTO(targetDTO.Data);
			var tags = DataTagCollection.FromDTO(targetDTO.DataTags);
			var info = AdditionalInfomation.FromDTO(targetDTO.AdditionalInfomation, source);
			var tolerances = BankToleranceCollection.FromDTO(targetDTO.ToleranceSet);
			var sampleMeasurementCondition = SampleMeasurementCondition.FromDTO(targetDTO.SampleMeasurementCondition);
			var createDate = CreatedDate.FromDTO(targetDTO.CreatedDate);
			// The stored creator ID is applied to the rebuilt target.
			var createUserID = new UserName(targetDTO.CreatedUserID);

			var mastertarget = new MasterTarget(
				dataId,
				createDate,
				history,
				data,
				tags,
				info,
				tolerances,
				sampleMeasurementCondition,
				createUserID
				);

            // Set Target Name
			DataName name = DataName.FromDTO(targetDTO.Name);
			// Name is set after construction since the constructor takes no name; skipping this
			// drops the saved name.
			mastertarget.Name = name;

			return mastertarget;
		}

		/// <summary>
		/// To DTO
		/// </summary>
		/// <returns></returns>
		public override ITargetDTO ToDTO()
		{
			// Same field order as the working target DTO, without the master ID.
			return new MasterTargetDTO_V1(
				DataID.ToDTO(), CreatedDate.ToDTO(), (string)CreateUserID,
				History.ToDTO(), Data.ToDTO(), Name.ToDTO(), DataTags.ToDTO(),
				AdditionalInfomation.ToDTO(), Tolerances.ToDTO(), SampleMeasurementCondition.ToDTO());
		}
		#endregion
	}
}
