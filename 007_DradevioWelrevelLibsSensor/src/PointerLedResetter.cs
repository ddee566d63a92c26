/*
 * Switches a sensor's pointer LED off during a measurement and restores it on Dispose, so it is
 * meant to be used as a using scope. The constructor records the device's current LED state and
 * the document's pointer and turn-on settings. It then turns the LED off at once, unless
 * auto-averaging is requested, in which case SetPointerLedOff decides at each averaging step.
 * Sensors whose RealSensor is not an ISensorPointerLed are left untouched.
 */
namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// PointerLedをリセットするクラス
    /// </summary>
    public class PointerLedResetter : System.IDisposable
    {
        /// <summary>測定器</summary>
        private ISensor _sensor;
        /// <summary>測定器のPointerLed状態</summary>
        private bool _isSensorPointerLedStatusOn;
        /// <summary>文書のPointerLed状態</summary>
        private bool _isPointerLedOnDocument;
        /// <summary>文書のTurnOnLed状態</summary>
        private bool _isTurnOnLedDocument;
        /// <summary>平均化フラグ</summary>
        private bool _isAutoAverage;

        /// <summary>
        /// デフォルトコンストラクタ
        /// PointerLedが存在する測定器はsensorでキャストに成功しnullでないこと
        /// </summary>
        /// <param name="sensor"></param>
        public PointerLedResetter(ISensor sensor) : this(sensor, false) { }

        /// <summary>測定器のPointのLED制御を行うインターフェース</summary>
        private ISensorPointerLed SensorPointerLed => _sensor.RealSensor as ISensorPointerLed;

        /// <summary>
        /// スポットの中心を点灯する指定のあるコンストラクタ
        /// PointerLedが存在する測定器はsensorでキャストに成功しnullでないこと
        /// </summary>
        /// <param name="sensor">測定器</param>
        /// <param name="isAutoAverage">平均が指定されているか</param>
        public PointerLedResetter(ISensor sensor, bool isAutoAverage)
        {
            _sensor = sensor;
            _isAutoAverage = isAutoAverage;

            // Stops here for sensors without pointer LED control, leaving every captured flag
            // false.
            if (!(sensor.RealSensor is ISensorPointerLed)) { return; }

            _isSensorPointerLedStatusOn = SensorPointerLed.GetPointerLedStatus();

            SensorPointerLed.GetCurrentDocumentPointerLedStatus(out _isPointerLedOnDocument, out _isTurnOnLedDocument);

            // With auto-average the LED stays on for now; SetPointerLedOff turns it off at the
            // step the averaging count selects.
            if (_isAutoAverage) { return; }

            if (IsPointerLedOn(_isSensorPointerLedStatusOn))
            {
                SensorPointerLed.SetPointerLedOff();
            }
        }

        /// <summary>
        /// PointerLedを復元する
        /// </summary>
        public void Dispose()
        {
            // Restores from the document settings, not from the device state captured earlier, and
            // the pointer setting takes priority over TurnOnLed. For sensors without pointer LED
            // support both flags are false, so the null SensorPointerLed is never touched.
            if (_isPointerLedOnDocument)
            {
                SensorPointerLed.SetPointerLedOn();
                return;
            }

            if (_isTurnOnLedDocument)
            {
                SensorPointerLed.TurnOnLed();
            }
        }

        /// <summary>
        /// PointerLedを消灯する
        /// </summary>
        /// <param name="autoAverageCount">平均回数</param>
        public void SetPointerLedOff(int autoAverageCount)
        {
            // Acts only in auto-average mode and only if the LED was on at construction; sensors
            // without pointer LED support return here.
            if (!_isAutoAverage || !IsPointerLedOn(_isSensorPointerLedStatusOn)) { return; }

            // Turns the LED off at count 0 when no measurement image is saved, or at count 1 when
            // one is. For example, count 0 with an image saved leaves the LED on.
            if (autoAverageCount == 0 && !SensorPointerLed.IsMeasurementImageSaved())
            {
                SensorPointerLed.SetPointerLedOff();
            }
            else if (autoAverageCount == 1 && SensorPointerLed.IsMeasurementImageSaved())
            {
                SensorPointerLed.SetPointerLedOff();
            }
        }

        /// <summary>
        /// Pointerledの状態
        /// </summary>
        /// <param name="isSensorPointerLedStatusOn"></param>
        /// <returns></returns>
        private bool IsPointerLedOn(bool isSensorPointerLedStatusOn)
        {
            return isSensorPointerLedStatusOn;
        }
    }
}
