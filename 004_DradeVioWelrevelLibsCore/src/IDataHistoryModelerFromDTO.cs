/*
 * Rebuilds an IDataHistory from its DTO by testing which interface the DTO implements and passing
 * it to the matching history class's FromDTO; a null DTO gives null.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;

    public static class IDataHistoryModelerFromDTO
    {
        public static IDataHistory FromDTO(IDataHistoryDTO dto) 
        {

            // nullの場合
            if(dto == null) 
            {
                return null;
            }

            // IDataAveragedHistoryの場合
            if (dto is IDataAveragedHistoryDTO)
            {
                // The checks run in this order and the first matching interface wins, so a DTO
                // that implements several history interfaces is read as the earliest one listed.
                return DataAveragedHistory.FromDTO((IDataAveragedHistoryDTO)dto);
            }

            // IOriginalDataの場合
            else if (dto is IOriginalDataHistoryDTO)
            {
                return OriginalDataHistory.FromDTO((IOriginalDataHistoryDTO)dto);
            }

            // IRevisionHistoryの場合
            else if (dto is IRevisionHistoryDTO)
            {
                return RevisionHistory.FromDTO((IRevisionHistoryDTO)dto);
            }

            // IConvertDataHistoryの場合
            else if (dto is IConvertDataHistoryDTO)
            {
                return ConvertDataHistory.FromDTO((IConvertDataHistoryDTO)dto);
            }

            // 想定外
            throw new InvalidReadDataApplicationException(IDString.ID_ExceptionID_300, "");
        }
    }
}
