/*
 * Declares the result structs for the L colorimeter SDK, two StdCall P/Invoke classes bound to
 * libclapi.dll in the Win32 and x64 folders, and the CLSDK_API class that callers use. On every
 * call, CLSDK_API checks Environment.Is64BitProcess and forwards to the matching class, passing
 * the arguments and the int result through unchanged. CLOpenDevice writes the device handle, and
 * every other function takes that handle. Calibration and measurement are each split into a start
 * call and a polling call that reports progress through an out int.
 */
using System;
using System.Runtime.InteropServices;


/*-----------------------------------------------------*/
/* 色彩計 L用SDK API（C#用DLLインターフェース定義）                 */
/*-----------------------------------------------------*/

namespace DradeVio.CLSDK.API
{
        // 分光計測データ(2006/11/10)
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct CL_EvxyDATA
        {
            /// <summary>
            /// With Pack = 4 and only float fields, the struct is 12 bytes with no padding: Ev, x
            /// and y in that order.
            /// </summary>
            public float Ev;
            public float x;
            public float y;
            /// <summary>
            /// The argument is never read; the constructor only zeroes all three fields.
            /// </summary>
            public CL_EvxyDATA(int st_def_param)
            {
                Ev= 0;
                x= 0;
                y= 0;
            }
        };
        /// <summary>
        /// Same 12-byte, three-float layout as CL_EvxyDATA, with u and v in place of x and y.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CL_EvuvDATA
        {
            public float Ev;
            public float u;
            public float v;
            /// <summary>
            /// Ignores its argument and zeroes Ev, u and v.
            /// </summary>
            public CL_EvuvDATA(int st_def_param)
            {
                Ev= 0;
                u= 0;
                v= 0;
            }
        };
        /// <summary>
        /// Three floats, 12 bytes, Pack = 4: Ev, then T, then Duv.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CL_EvTduvDATA
        {
            public float Ev;
            public float T;
            public float Duv;
            /// <summary>
            /// Ignores its argument and zeroes the three fields.
            /// </summary>
            public CL_EvTduvDATA(int st_def_param)
            {
                Ev= 0;
                T= 0;
                Duv= 0;
            }
        };
        /// <summary>
        /// Three floats in the order Ev, MWave, Pe; their offsets are 0, 4 and 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CL_EvMWPeDATA
        {
            public float Ev;
            public float MWave;
            public float Pe;
            /// <summary>
            /// Ignores its argument and zeroes all fields.
            /// </summary>
            public CL_EvMWPeDATA(int st_def_param)
            {
                Ev= 0;
                MWave= 0;
                Pe= 0;
            }
        };
        /// <summary>
        /// Twelve bytes: X, Y and Z, laid out in sequence.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CL_XYZDATA
        {
            public float X;
            public float Y;
            public float Z;
            /// <summary>
            /// Ignores its argument and zeroes X, Y and Z.
            /// </summary>
            public CL_XYZDATA(int st_def_param)
            {
                X= 0;
                Y= 0;
                Z= 0;
            }
        };
        /// <summary>
        /// A single float, so the struct is 4 bytes under Pack = 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct CL_PWHWDATA
        {
            public float PeakWave;
            /// <summary>
            /// The argument is ignored; only PeakWave is cleared.
            /// </summary>
            public CL_PWHWDATA(int st_def_param)
            {
                PeakWave= 0;
            }
        };

    /*-----------------------------------------------------*/
    /* L用SDKドキュメント記載クラス（32bit）                           */
    /*-----------------------------------------------------*/
    public class CLSDK_API_x86
    {
        // デバイス一覧を取得する
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLOpenDevice(ref IntPtr hDevice);

        // 通信モード制御関数の実行
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLSetRemoteMode(IntPtr hDevice, int mode);
        
        // 通信端子開放関数の実行
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLCloseDevice(IntPtr hDevice);

        /*-----------------------------------------------------*/
        /* Calibration関数群                                               */
        /*-----------------------------------------------------*/
        // 校正実行
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLDoCalibration(IntPtr hDevice);

        // 校正実行状態の取得
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLPollingCalibration(IntPtr hDevice, out int calcondition);

        /*-----------------------------------------------------*/
        /* 測光関数群                                                               */
        /*-----------------------------------------------------*/
        // 測定開始
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLDoMeasurement(IntPtr hDevice, out int meastime);

        // 測定実行状態の取得
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLPollingMeasure(IntPtr hDevice, out int meascondition);

        // 測定データの取得(SINGLE測定時）
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLGetMeasData(IntPtr hDevice, int meastype, out CL_MEASDATA measdata);

        /*-----------------------------------------------------*/
        /* その他                                               */
        /*-----------------------------------------------------*/
        // 色彩計識別データ取得
        [DllImport("\\Win32\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLGetDeviceID(IntPtr hDevice, out CL_DEVID devicedata);

    }

    /*-----------------------------------------------------*/
    /* L用SDKドキュメント記載クラス（64bit）                           */
    /*-----------------------------------------------------*/
    public class CLSDK_API_x64
    {
        // デバイス一覧を取得する
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLOpenDevice(ref IntPtr hDevice);

        // 通信モード制御関数の実行
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLSetRemoteMode(IntPtr hDevice, int mode);

        // 通信端子開放関数の実行
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLCloseDevice(IntPtr hDevice);

        /*-----------------------------------------------------*/
        /* Calibration関数群                                               */
        /*-----------------------------------------------------*/
        // 校正実行
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLDoCalibration(IntPtr hDevice);

        // 校正実行状態の取得
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLPollingCalibration(IntPtr hDevice, out int calcondition);

        /*-----------------------------------------------------*/
        /* 測光関数群                                               */
        /*-----------------------------------------------------*/
        // 測定開始
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLDoMeasurement(IntPtr hDevice, out int meastime);

        // 測定実行状態の取得
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLPollingMeasure(IntPtr hDevice, out int meascondition);

        // 測定データの取得(SINGLE測定時）
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLGetMeasData(IntPtr hDevice, int meastype, out CL_MEASDATA measdata);

        /*-----------------------------------------------------*/
        /* その他                                               */
        /*-----------------------------------------------------*/
        // 色彩計識別データ取得
        [DllImport("\\x64\\libclapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CLGetDeviceID(IntPtr hDevice, out CL_DEVID devicedata);
    }

	/**
	 * @brief		L用SDKラッパークラス
	 * 
	 */
    public class CLSDK_API
    {
        // デバイス一覧を取得する
        public static int CLOpenDevice(ref IntPtr hDevice)
        {
            // DllImport loads a library on its first call. Because only the branch matching the
            // process bitness runs, the other architecture's libclapi.dll is never loaded. hDevice
            // is passed by ref so the native side can write the handle that every later call uses.
            return (Environment.Is64BitProcess == false)
              ? CLSDK_API_x86.CLOpenDevice(ref hDevice)
              : CLSDK_API_x64.CLOpenDevice(ref hDevice);
        }

        // 通信モード制御関数の実行
        public static int CLSetRemoteMode(IntPtr hDevice, int mode)
        {
            // The mode value is forwarded unchanged; this wrapper does not check its range.
            return (Environment.Is64BitProcess == false)
                ? CLSDK_API_x86.CLSetRemoteMode(hDevice, mode)
                : CLSDK_API_x64.CLSetRemoteMode(hDevice, mode);
        }

        // 通信端子開放関数の実行
        public static int CLCloseDevice(IntPtr hDevice)
        {
            // Takes the same handle that CLOpenDevice wrote. The wrapper does not clear the
            // caller's IntPtr, so it still holds the old value afterwards.
            return (Environment.Is64BitProcess == false)
                  ? CLSDK_API_x86.CLCloseDevice(hDevice)
                  : CLSDK_API_x64.CLCloseDevice(hDevice);
        }

        /*-----------------------------------------------------*/
        /* Calibration関数群                                               */
        /*-----------------------------------------------------*/
        // 校正実行
        public static int CLDoCalibration(IntPtr hDevice)
        {
            // Only starts calibration; progress is then read by repeated CLPollingCalibration
            // calls on the same handle.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLDoCalibration(hDevice)
            : CLSDK_API_x64.CLDoCalibration(hDevice);
        }

        // 校正実行状態の取得
        public static int CLPollingCalibration(IntPtr hDevice, out int calcondition)
        {
            // The out parameter goes straight to the chosen native call, so the DLL writes
            // directly into the caller's variable. Both branches assign it, which satisfies C#
            // definite assignment.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLPollingCalibration(hDevice, out calcondition)
            : CLSDK_API_x64.CLPollingCalibration(hDevice, out calcondition);
        }

        /*-----------------------------------------------------*/
        /* 測光関数群                                                               */
        /*-----------------------------------------------------*/
        // 測定開始
        public static int CLDoMeasurement(IntPtr hDevice, out int meastime)
        {
            // Starts a measurement and returns meastime from the native call; completion is then
            // checked with CLPollingMeasure.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLDoMeasurement(hDevice, out meastime)
            : CLSDK_API_x64.CLDoMeasurement(hDevice, out meastime);
        }

        // 測定実行状態の取得
        public static int CLPollingMeasure(IntPtr hDevice, out int meascondition)
        {
            // Forwards the handle and returns the polling state through meascondition, exactly as
            // the selected native call sets it.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLPollingMeasure(hDevice, out meascondition)
            : CLSDK_API_x64.CLPollingMeasure(hDevice, out meascondition);
        }

        // 測定データの取得(SINGLE測定時）
        public static int CLGetMeasData(IntPtr hDevice, int meastype, out CL_MEASDATA measdata)
        {
            // meastype is passed through unchanged and chooses which result the native call writes
            // into measdata. The struct is marshaled back by value through the out parameter.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLGetMeasData(hDevice, meastype, out  measdata)
            : CLSDK_API_x64.CLGetMeasData(hDevice, meastype, out  measdata);
        }

        /*-----------------------------------------------------*/
        /* その他                                               */
        /*-----------------------------------------------------*/
        // 色彩計識別データ取得
        public static int CLGetDeviceID(IntPtr hDevice, out CL_DEVID devicedata)
        {
            // Fills devicedata for the open handle using the same bitness dispatch as the other
            // functions.
            return (Environment.Is64BitProcess == false)
            ? CLSDK_API_x86.CLGetDeviceID(hDevice, out  devicedata)
            : CLSDK_API_x64.CLGetDeviceID(hDevice, out  devicedata);

        }
    }
}
