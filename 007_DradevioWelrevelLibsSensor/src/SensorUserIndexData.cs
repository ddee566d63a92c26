/*
 * Holds a user index entry: an index string, a name, a user-class string and an integer IndexNo,
 * all settable.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorUserIndexData
    {
        private string index;
        private string name;
        private string userClass;
        private int indexNo;

        /// <summary>
        /// Leaves the three strings null and IndexNo at 0 until they are assigned.
        /// </summary>
        public SensorUserIndexData(){}

        public SensorUserIndexData(string index, string name, string userClass, int indexNo)
        {
            this.Index = index;
            this.Name = name;
            this.UserClass = userClass;
            this.IndexNo = indexNo;
        }

        public string Index
        {
            get => index;
            set => index = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public string UserClass
        {
            get => userClass;
            set => userClass = value;
        }

        public int IndexNo
        {
            get => indexNo;
            set => indexNo = value;
        }
    }
}
