namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Marks the placeholder GG output parameter DTO written when no fitting data exists.
    /// </summary>
    public interface NullGGOutputParameterDTO : IGGOutputParameterDTO
    {
    }
}
