/*
 * A record of one WAA result: whether it was done, the wavelength correction value and the
 * temperature, keyed by a Guid.
 */
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class WAAHistory
    {
        private readonly bool _isDone;

        private readonly double _wavelengthCorrectionValue;

        private readonly double _temperature;

        private Guid _id;

        /// <summary>
        /// The three result values are fixed here; ID is the only member that can change later.
        /// </summary>
        public WAAHistory(Guid guid, bool isDone, double wavelengthCorrectionValue, double temperature)
        {
            ID = guid;
            _isDone = isDone;
            _wavelengthCorrectionValue = wavelengthCorrectionValue;
            _temperature = temperature;
        }

        public Guid ID
        {
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public bool IsDone
		{
			get
			{
				return _isDone;
			}
		}

		public double WavelengthCorrectionValue
		{
			get
			{
				return _wavelengthCorrectionValue;
			}
		}

		public double Temperature
		{
			get
			{
				return _temperature;
			}
		}
    }
}
