/*
 * Holds an ObservationCondition together with the sensor-side observer and illuminant chosen for
 * it. The condition is fixed when the object is built, while the observer and illuminant can be
 * reassigned afterwards through their setters.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Specifies the observer and illuminant in a sensor
    /// </summary>
    public class SensorObserverIlluminant
    {
        /// <summary>
        /// Readonly and exposed without a setter, so the condition stays the one passed to the
        /// constructor.
        /// </summary>
        private readonly ObservationCondition observationCondition;
        private SensorObserverEnum observer;
        private SensorIlluminantEnum illuminant;

        /// <summary>
        /// Assigns through the public setters rather than the fields; both store the value
        /// unchanged.
        /// </summary>
        public SensorObserverIlluminant(ObservationCondition condition, SensorObserverEnum observer, SensorIlluminantEnum illuminant)
        {
            this.observationCondition = condition;
            Observer = observer;
            Illuminant = illuminant;
        }

        /// <summary>
        /// Observation condition
        /// </summary>
        public ObservationCondition Condition { get { return observationCondition; } }

        /// <summary>
        /// Observer
        /// </summary>
        public SensorObserverEnum Observer
        {
            get { return observer; }
            set
            {
                observer = value;
            }
        }

        /// <summary>
        /// Illuminant
        /// </summary>
        public SensorIlluminantEnum Illuminant
        {
            get { return illuminant; }
            set
            {
                illuminant = value;
            }
        }
    }
}
