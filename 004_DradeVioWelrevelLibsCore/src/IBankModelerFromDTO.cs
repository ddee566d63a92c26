/*
 * Turns a serialized bank DTO back into an IBank: null gives null, a spectrum DTO goes to
 * Spectrum.FromDTO, and any other kind of DTO throws NotImplementedException.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using DradeVio.Welrevel.Libs.Core.DTO;

    public static class IBankModelerFromDTO
    {
        public static IBank FromDTO(IBankDTO dto) 
        {

            // nullの場合
            if(dto == null) 
            {
                return null;
            }

            // ISpectrumの場合
            if (dto is ISpectrumDTO)
            {
                return Spectrum.FromDTO(dto as ISpectrumDTO);
            }

            // そもそもシリアライズ化を想定していない場合
            throw new System.NotImplementedException();
        }
    }
}
