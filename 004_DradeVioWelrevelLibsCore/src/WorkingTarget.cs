using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;


namespace DradeVio.Welrevel.Libs.Core
{
	/// <summary>
	/// Working Target
    ///  - Target for work.
    ///  - Working Target have Master target ID.
    ///  - All information based on Master target.
    /// </summary>
	public class WorkingTarget : Target
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataId">Target data ID</param>
		/// <param name="date">Create date</param>
		/// <param name="history">Data history</param>
		/// <param name="data">Measurement Data</param>
		/// <param name="tags">TargetTag(one target have multi setting name)</param>
		/// <param name="additionalInfomation">Target additional information</param>
		/// <param name="tolerance">Tolerance</param>
		/// <param name="sampleMeasurementCondition">Sample Measurement Condition</param>
		/// <param name="masterTargetID">MasterTarget's ID</param>
		/// <param name="user">Creating user (null: the login user)</param>
		public WorkingTarget(DataGUID dataId,
			CreatedDate date,
			DataHistoryCollection history,
			MeasuredData data,
			DataTagCollection tags,
			AdditionalInfomation additionalInfomation,
			BankToleranceCollection tolerance,
			SampleMeasurementCondition sampleMeasurementCondition,
			DataGUID masterTargetID,
			UserName user = null)
	   : base(dataId, date, history, data, tags, additionalInfomation, tolerance, sampleMeasurementCondition, user)
		{
			// A working target is only meaningful with a link to its master, so a null master ID
			// is rejected here rather than surfacing later on save.
			WelrevelAssert.Assert(masterTargetID != null, Resources.INVALID_PROPERTY, Resources.MasterTargetID);
			MasterTargetID = masterTargetID;
		}

		#region

		/// <summary>
		/// From DTO
		/// </summary>
		/// <param name="dto"></param>
		/// <param name="source"></param>
		/// <returns></returns>
		public static WorkingTarget FromDTO(IWorkingTargetDTO dto, UserDefinedInformationList source)
		{
			// A null DTO is reported as a read-data failure, not a null reference, so callers
			// loading stored targets catch one exception type.
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException(Resources.InputDtoModeler, "");
			}
			// Dispatch on the stored version; only version 1 is readable and any other version
			// throws NotImplementedException.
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
		private static WorkingTarget FromDTO_V1(IWorkingTargetDTO dto, UserDefinedInformationList source)
		{
			// The version number and the concrete type must agree; a DTO claiming version 1 that
			// is not WorkingTargetDTO_V1 is treated as unreadable.
			if (!(dto is WorkingTargetDTO_V1 targetDTO))
			{
				throw new InvalidReadDataApplicationException(Resources.CreateDtoModler, "");
			}
			var dataId = DataGUID.FromDTO(targetDTO.DataID);
			var history = DataHistoryCollection.FromDTO(targetDTO.History);
			var data = MeasuredData.FromDTO(targetDTO.Data);
			var tags = DataTagCollection.FromDTO(targetDTO.DataTags);
			// Additional information is resolved against the user-defined information list, so the
			// same list must be passed in that was used when the target was saved.
			var info = AdditionalInfomation.FromDTO(targetDTO.AdditionalInfomation, source);
			var tolerances = BankToleranceCollection.FromDTO(targetDTO.ToleranceSet);
			var smCond = SampleMeasurementCondition.FromDTO(targetDTO.SampleMeasurementCondition);
			var createDate = CreatedDate.FromDTO(targetDTO.CreatedDate);
            // The stored creator ID is passed to the constructor, so it survives a load and save.
            var createUserID = new UserName(targetDTO.CreatedUserID);
			var masterId = DataGUID.FromDTO(targetDTO.MatserTargetID);

            var workingtarget = new WorkingTarget(
                dataId, createDate, history, data, tags, info, tolerances, smCond, masterId, createUserID);

            // Mark Target Name
            DataName name = DataName.FromDTO(targetDTO.Name);
			// Name is assigned after construction because the constructor takes no name; without
			// this step a loaded target loses its saved name.
			workingtarget.Name = name;

			return workingtarget;
		}

		/// <summary>
		/// To DTO
		/// </summary>
		/// <returns></returns>
		public override ITargetDTO ToDTO()
		{
			// Argument order must match the WorkingTargetDTO_V1 constructor; the master ID goes
			// last, after the fields shared with master targets.
			return new WorkingTargetDTO_V1(
				DataID.ToDTO(), CreatedDate.ToDTO(), (string)CreateUserID,
				History.ToDTO(), Data.ToDTO(), Name.ToDTO(), DataTags.ToDTO(),
				AdditionalInfomation.ToDTO(), Tolerances.ToDTO(), SampleMeasurementCondition.ToDTO(),
				MasterTargetID.ToDTO());
		}
		#endregion

		#region Property
        
        /// <summary>
        /// Master target ID
        /// </summary>
		public DataGUID MasterTargetID { get; private set; }

		#endregion
	}
}
