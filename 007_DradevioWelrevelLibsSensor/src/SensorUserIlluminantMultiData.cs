/*
 * Like SensorUserIlluminantData, but it also carries an integer IlluminantNo. The name, array and
 * number are freely settable, and the array is kept by reference.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorUserIlluminantMultiData
    {
        private double[] data;
        private string name;
        private int illuminantNo;

        public SensorUserIlluminantMultiData(string name, double[] data, int illuminantNo)
        {
            this.Data = data;
            this.Name = name;
            this.IlluminantNo = illuminantNo;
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

        public int IlluminantNo
        {
            get => illuminantNo;
            set => illuminantNo = value;
        }
    }
}
