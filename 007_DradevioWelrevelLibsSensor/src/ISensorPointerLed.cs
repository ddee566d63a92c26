namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Pointer LED and camera control.
    /// </summary>
    public interface ISensorPointerLed
    {
        void SetPointerLedOn();

        void SetPointerLedOff();

        void TurnOnLed();

        void TurnOffLed();

        /// <summary>
        /// Check this before turning the pointer LED on.
        /// </summary>
        bool CanPointerLedOn();

        /// <summary>
        /// Gets the status of the pointer LED.
        /// </summary>
        ///<returns>
        /// true : lighting
        /// false : lasting
        ///</returns>
        bool GetPointerLedStatus();

        bool IsMeasurementImageSaved();

        bool IsTemporaryMeasurementArea();

        void CloseCameraDevice();

        /// <summary>
        /// Stores the document's LED state so it can be read back with the matching Get.
        /// </summary>
        void SetCurrentDocumentPointerLedStatus(bool isPointerLedOnDocument, bool isTurnOnLedDocument);

        void GetCurrentDocumentPointerLedStatus(out bool isPointerLedOnDocument, out bool isTurnOnLedDocument);
    }
}
