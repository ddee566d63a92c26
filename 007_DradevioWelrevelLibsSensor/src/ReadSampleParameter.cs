/*
 * Carries the sample direction to request when reading samples from the instrument, and offers a
 * shared None instance whose Direction is None.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    public class ReadSampleParameter
    {
        /// <summary>
        /// 測定器から読み込むサンプルの向きの方向列挙型
        /// </summary>
        public enum ReadSampleDirectionEnum
        {
            /// <summary>向きなし</summary>
            None,

            /// <summary>左向き</summary>
            Left,

            /// <summary>上下向き(デフォルト)</summary>
            DP,

            /// <summary>左右向き(L*のみの場合は左向きのみを返す)</summary>
            LeftRight,
        }

        /// <summary>
        /// 方向がNoneのReadSampleParameter
        /// </summary>
        public static readonly ReadSampleParameter None;

        private ReadSampleDirectionEnum _direction;

        /// <summary>方向</summary>
        public ReadSampleDirectionEnum Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        static ReadSampleParameter()
        {
            // Built once by the static constructor; Direction has a public setter, so a change
            // made through None is seen by every user of this shared instance.
            None = new ReadSampleParameter() { Direction = ReadSampleDirectionEnum.None };
        }
    }
}
