/*
 * Holds one XYZ tristimulus reading together with the observer and illuminant it belongs to. All
 * five values come in through the constructor, and each stays writable afterwards through its
 * property.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Core;

    /// <summary>
    /// Class of color measurement data: XYZ
    /// </summary>
    public class ColorData
    {
        private ObserverEnum observer;
        private IlluminantEnum illuminant;
        private double x;
        private double y;
        private double z;

        /// <summary>
        /// Assigns through the property setters, which store the values unchanged, so X, Y and Z
        /// get no range check.
        /// </summary>
        public ColorData(ObserverEnum observer, IlluminantEnum illuminant, double x, double y, double z)
        {
            this.Observer = observer;
            this.Illuminant = illuminant;
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public ObserverEnum Observer { get => this.observer; set => this.observer = value; }

        public IlluminantEnum Illuminant { get => this.illuminant; set => this.illuminant = value; }

        public double X { get => x; set => x = value; }

        public double Y { get => y; set => y = value; }

        public double Z { get => z; set => z = value; }
    }
}
