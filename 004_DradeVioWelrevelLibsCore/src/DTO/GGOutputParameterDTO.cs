namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Marks a GG output parameter DTO that carries real fitting data, as opposed to
    /// <see cref="NullGGOutputParameterDTO"/>.
    /// </summary>
    public interface GGOutputParameterDTO : IGGOutputParameterDTO
    {
    }
}
