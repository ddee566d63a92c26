/*
 * Holds one numbered user class: a threshold string, a comment and an edited flag. All of these
 * are fixed at construction, and IsModified is false when omitted.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class SensorUserClass
    {
        public SensorUserClass(int num, string threshold, string comment, bool isModified = false)
        {
            this.Num = num;
            this.Threshold = threshold;
            this.Comment = comment;
            this.IsModified = isModified;
        }

        public int Num { get; private set; }

        public string Threshold { get; private set; }

        public string Comment { get; private set; }

        /// <summary>
        /// CV-S240G時使用：CoCは編集できないので、差がなければ相手にしない
        /// </summary>
        public bool IsModified { get; private set; }
    }
}
