namespace DradeVio.NewCMSA.Core
{
    using DradeVio.Welrevel.Libs.Core.Property;

    /// <summary>
    /// MeasuredImageData
    /// </summary>
    public class MeasuredImageData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuredImageData"/> class.
        /// </summary>
        /// <param name="images">see <see cref="SampleImage"/></param>
        /// <param name="dataName">measured name</param>
        public MeasuredImageData(SampleImage images, string dataName)
        {
            // Both values are stored as given and never changed after construction; null is not
            // rejected here.
            Images = images;
            DataName = dataName;
        }

        /// <summary>
        /// Images
        /// </summary>
        public SampleImage Images { get; }

        /// <summary>
        /// DataName
        /// </summary>
        public string DataName { get; }
    }
}
