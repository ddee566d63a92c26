/*
 * A MeasuredDataBuilder whose attribute defaults to Uploaded; its NewSpectrum and NewColor hide
 * the base members with new and just forward to them.
 */
namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ImportDataBuilder : MeasuredDataBuilder
    {
        public ImportDataBuilder(DataAttribute at = DataAttribute.Uploaded) : base(at)
        {
        }

        public new SpectrumBuilder NewSpectrum()
        {
            return base.NewSpectrum();
        }

        public new XYZBuilder NewColor()
        {
            return base.NewColor();
        }
    }
}
