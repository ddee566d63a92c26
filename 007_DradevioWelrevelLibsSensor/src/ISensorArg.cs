namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// 測色機へ接続するための引数情報 (マーカーインターフェース)
    /// </summary>
    /// <remarks>
    /// Each sensor plug-in passes its own argument type (for example <see cref="SerialSensorArg"/>)
    /// and casts it back when it connects.
    /// </remarks>
    public interface ISensorArg
    {
    }
}
