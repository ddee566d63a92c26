
/*
 * Every Build call returns the one shared NullTolerance instance.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class NullToleranceBuilder : IToleranceBuilder
    {
        public ITolerance Build()
        {
            return NullTolerance.TheInstance;
        }
    }
}
