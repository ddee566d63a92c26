/*
 * Holds a name and a double array for a user illuminant. The array is kept by reference, so the
 * caller and this object share it.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorUserIlluminantData
    {
        private double[] data;
        private string name;

        public SensorUserIlluminantData(string name, double[] data)
        {
            this.Data = data;
            this.Name = name;
        }

        public double[] Data
        {
            get => data;
            set => data = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }
    }
}
