// Stand-in for Aladdin.HASP.HaspFeature (a feature id of the HASP runtime).
namespace Aladdin.HASP
{
    /// <summary>
    /// A feature of a protection key, named by its id.
    /// </summary>
    public class HaspFeature
    {
        public HaspFeature(int featureId)
        {
            FeatureId = featureId;
        }

        public int FeatureId { get; }
    }
}
