using Selretec.ColorCore;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 算出対象のデータ情報を格納するクラス
    /// </summary>
    public class CalculableDataInfo
    {
        /// <summary>
        /// 波長開始値 (nm)
        /// </summary>
        private readonly int _wavelengthStartPoint;

        /// <summary>
        /// 波長終了値 (nm)
        /// </summary>
        private readonly int _wavelengthEndPoint;

        /// <summary>
        /// 波長ピッチ値 (nm)
        /// </summary>
        private readonly int _wavelengthPitch;

        /// <summary>
        /// スペクトルデータ
        /// </summary>
        private readonly double[] _data;

        /// <summary>
        /// データ型
        /// </summary>
        private readonly DataType _dataType;

        /// <summary>
        /// 波長開始値 (nm) プロパティ
        /// </summary>
        public int WavelengthStartPoint => _wavelengthStartPoint;

        /// <summary>
        /// 波長終了値 (nm) プロパティ
        /// </summary>
        public int WavelengthEndPoint => _wavelengthEndPoint;

        /// <summary>
        /// 波長ピッチ値 (nm) プロパティ
        /// </summary>
        public int WavelengthPitch => _wavelengthPitch;

        /// <summary>
        /// スペクトルデータ プロパティ
        /// </summary>
        public double[] Data => _data;

        /// <summary>
        /// データ型 プロパティ
        /// </summary>
        public DataType DataType => _dataType;

        /// <summary>
        /// データ情報を格納するクラスのコンストラクタ
        /// </summary>
        /// <param name="data">スペクトルデータ</param>
        /// <param name="dataType">データ型</param>
        public CalculableDataInfo(double[] data, DataType dataType = DataType.Specular_Object) : this(0, 5, 0, data, dataType) { }

        /// <summary>
        /// データ情報を格納するクラスのコンストラクタ
        /// </summary>
        /// <param name="wavelengthStartPoint">波長開始値 (nm)</param>
        /// <param name="wavelengthEndPoint">波長終了値 (nm)</param>
        /// <param name="wavelengthPitch">波長ピッチ値 (nm)</param>
        /// <param name="data">スペクトルデータ</param>
        /// <param name="dataType">データ型</param>
        public CalculableDataInfo(int wavelengthStartPoint, int wavelengthEndPoint, int wavelengthPitch, double[] data, DataType dataType = DataType.Specular_Object)
        {
            // All fields are readonly, but the data array is stored and returned by reference, so
            // its contents can still be changed from outside.
            _wavelengthStartPoint = wavelengthStartPoint;
            _wavelengthEndPoint = wavelengthEndPoint;
            _wavelengthPitch = wavelengthPitch;
            // Data is stored without checking that its length matches the start, end and pitch
            // values.
            _data = data;
            _dataType = dataType;
        }
    }
}
