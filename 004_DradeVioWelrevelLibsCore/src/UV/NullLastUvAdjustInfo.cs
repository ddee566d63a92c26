/*
 * Implements ILastUvAdjustInfo with no fields and an empty constructor.
 */
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class NullLastUvAdjustInfo : ILastUvAdjustInfo
    {
        public NullLastUvAdjustInfo()
        {
        }
    }
}
