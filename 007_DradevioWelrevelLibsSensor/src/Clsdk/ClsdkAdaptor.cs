using DradeVio.CLSDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace DradeVio.Welrevel.Libs.Sensor.Clsdk
{
    /// <summary>
    /// CLSDK adapter class.
    /// </summary>
    public class ClsdkAdaptor : IDisposable
    {
        #region ---------------- Field ---------------------

        /// <summary>
        /// Number of spectrum values.
        /// </summary>
        static readonly int _spectrumNum;

        /// <summary>
        /// Off remote mode.
        /// </summary>
        static readonly int _modeOff;
        /// <summary>
        /// On remote mode.
        /// </summary>
        static readonly int _modeOn;

        /// <summary>
        /// Timeout time.
        /// </summary>
        static readonly int _timeoutSpan;
        
        /// <summary>
        /// Retry count to timeout.
        /// </summary>
        static readonly int _timeoutCount;

        /// <summary>
        /// Set once by the private constructor; every SDK call on this instance uses it.
        /// </summary>
        nint _hDevice;

        #endregion ------------------------------------------


        #region ---------------- Constructor ---------------------


        /// <summary>
        /// Static constructor.
        /// </summary>
        static ClsdkAdaptor()
        {
            // 421 is the number of floats read from the device per measurement.
            _spectrumNum = 421;
            _modeOff = 0;
            _modeOn = 1;
            // _timeoutSpan is the sleep in milliseconds between measurement polls, and
            // _timeoutCount is the number of polls allowed.
            _timeoutSpan = 100;
            _timeoutCount = 300;
        }
        

        /// <summary>
        /// Initialize class.
        /// </summary>
        /// <param name="hDevice">Handle of device.</param>
        private ClsdkAdaptor(nint hDevice)
        {
            this._hDevice = hDevice;
        }
        #endregion ------------------------------------------


        #region ------------------- property ----------------------

        /// <summary>
        /// Serial number of sensor.
        /// </summary>
        public uint SerialNo
        {
            get;
            set;
        }
        #endregion --------------------------------------------------------


        #region ----------------- Public method -----------------
        /// <summary>
        /// Connect to sensor.
        /// </summary>
        /// <exception cref="NoConnectSensorException"></exception>
        /// <returns>Sensor access object.</returns>
        public static ClsdkAdaptor Connect()
        {
            nint hDevice = new nint();
            
            // Remote mode is switched on only after a successful open; Disconnect switches it off
            // again before closing.
            if (IsCommandSuccess((ReturnCd)CLSDK_API.CLOpenDevice(ref hDevice)))
            {
                CLSDK_API.CLSetRemoteMode(hDevice, _modeOn);
            }
            else
            {
                // The port and baud rate in the message are fixed text and do not come from the
                // connection attempt.
                throw new NoConnectSensorException("FD-7", (IDString)"com1", "57600");
            }

            // The handle is owned by this instance and released by Disconnect or Dispose.
            return new ClsdkAdaptor(hDevice);
        }


        /// <summary>
        /// Do calibration.
        /// </summary>
        /// <exception cref="NoConnectSensorException"></exception>
        public void DoCalibration()
        {
            CLSDK_API.CLDoCalibration(this._hDevice);

            int state;

            // There is no retry limit or sleep here, so this spins until the device reports a
            // state other than 1.
            while (true)
            {
                CLSDK_API.CLPollingCalibration(this._hDevice, out state);

                if (state != 1)
                {
                    break;
                }
            }
        }


        /// <summary>
        /// Do measurement.
        /// </summary>
        /// <param name="spectrumData">Measured spectrum data.</param>
        /// <exception cref="NoConnectSensorException"></exception>
        public unsafe void DoMeasurement(out double[] spectrumData)
        {
            CLSDK_API.CLDoMeasurement(this._hDevice, out var res);

            int state;
            var retryCount = 0;

            CL_MEASDATA md = default;

            while(true)
            {
                // Poll results are not checked; only state 2 ends the wait, and any other state
                // keeps polling.
                CLSDK_API.CLPollingMeasure(_hDevice, out state);

                if (state == 2)
                {
                    break;
                }
                else if (state != 2 && retryCount > _timeoutCount)
                {
                    throw new NoConnectSensorException("FD-7");
                }
                retryCount++;

                System.Threading.Thread.Sleep(_timeoutSpan);
            }

            if(state == 2)
            {
                // The 8 passed here is handed to the SDK as is.
                if (!IsCommandSuccess((ReturnCd)CLSDK_API.CLGetMeasData(_hDevice, 8, out md)))
                {
                    throw new NoConnectSensorException("FD-7");
                }
            }


            var spectrumList = new List<double>();
            // When polling ends without state 2, md is still default and this pointer is taken
            // from the default struct.
            var ptrSp = (IntPtr)md.Spc.Data;
            var spectrum = new float[_spectrumNum];

            // Copy the spectrum values.
            Marshal.Copy(ptrSp, spectrum, 0, _spectrumNum);

            // Take every fifth value.
            for (int i = 0; i < spectrum.Length; i += 5)
            {
                spectrumList.Add(spectrum[i]);
            }

            spectrumData = spectrumList.ToArray();
        }


        /// <summary>
        /// Disconnect sensor.
        /// </summary>
        public void Disconnect()
        {
            // Turn off remote mode.
            CLSDK_API.CLSetRemoteMode(_hDevice, _modeOff);
            
            // Close the device.
            CLSDK_API.CLCloseDevice(_hDevice);
        }


        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose only disconnects; calling it twice sends the close commands twice with the
            // same handle.
            Disconnect();
        }


        /// <summary>
        /// Get serial number of the sensor.
        /// </summary>
        /// <returns>Serila number.</returns>
        public uint GetSerialNo()
        {
            if(IsCommandSuccess((ReturnCd)CLSDK_API.CLGetDeviceID(this._hDevice, out CL_DEVID devId)))
            {
                // The SerialNo property is not updated here; callers must store this value
                // themselves if they need it.
                return devId.Serial.Serial;
            }
            else
            {
                throw new NoConnectSensorException("FD-7", (IDString)"com1", "57600");
            }
        }
        #endregion ---------------------------------------------


        #region --------------- Private method ----------------------

       /// <summary>
       /// Judge command success or failure.
       /// </summary>
       /// <param name="code">Response code for last command.</param>
       /// <returns>true:success,false:failure.</returns>
        private static bool IsCommandSuccess(ReturnCd code)
        {
            // Only CLSDK_OK counts as success, so warning codes are treated as failures.
            if (code == ReturnCd.Success)
            {
                return true;
            }

            // Failure, including warning.
            return false;
        }
        #endregion ---------------------------------------------

    }
}
