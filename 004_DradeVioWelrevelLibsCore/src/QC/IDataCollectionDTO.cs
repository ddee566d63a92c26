using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Common interface of the versioned DataCollection DTOs (DataCollectionDTO_V1).
    /// </summary>
    public interface IDataCollectionDTO : IWelrevelSerializable
    {
    }
}
