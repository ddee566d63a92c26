/*
 * Exposes a native color-calculation library to managed code, picking its 32-bit or 64-bit build
 * at run time. Two importer classes declare the same native entry points, differing only in the
 * library path. CalcColorAdapter sets Is64Bit once from the process pointer size, and every
 * wrapper checks it to call one importer or the other. Integer return codes are cast to
 * CalcErrorCode, BusinessUnit or SoftwareVariation where the wrapper declares them. Arrays of
 * ColorResult are copied into unmanaged memory before a call, copied back into the caller's array
 * afterwards, and freed in a finally block.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using Selretec.ColorCore;

namespace Selretec.ColorCore
{
    /// <summary>
    /// Holds the P/Invoke declarations for the 32-bit library. The runtime loads the library the
    /// first time one of these entry points is called, not when the class is referenced, so a
    /// 64-bit process never loads it as long as every call goes through CalcColorAdapter.
    /// </summary>
    internal class CalcColor32BitImporter
    {
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        extern private static void Calc_Initialize(StringBuilder path);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetBusinessUnit(int businessUnit);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetBusinessUnit();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetSoftwareVariation(int variation);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetSoftwareVariation();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetObserverAndIlluminant(short obsIllCount, short observer, short illuminant);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetObserverAndIlluminant(short obsIllCount, ref short observer, ref short illuminant);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_ClearUserIlluminant(short idIlluminant);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_SetUserIlluminant(short idIlluminant, CalculateColorHelper.CalcUserIlluminantData* userIlluminantData);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetObserverListCount();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetObserverItem(int number, ref CalculateColorHelper.ItemProp itemProperty);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetIlluminantListCount();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetIlluminantItem(int number, ref CalculateColorHelper.ItemProp itemProperty);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_ClearObserverAndIlluminant();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetTargetData(int number, ref CalculateColorHelper.DataInfo dataInfo);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static void Calc_ClearTargetData();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetSampleData(int number, ref CalculateColorHelper.DataInfo dataInfo);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static void Calc_ClearSampleData();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_SetUserEquation(int id, StringBuilder equation);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetUserEquation(int id, StringBuilder equation);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_ClearUserEquation(int id);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_SetDataForUserEquation(int mode, int number, void* colorResult, int datacount);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static void Calc_ClearDataForUserEquation();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_SetCalcParameter(int id, double* p_data);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_CalculateColor(int mode, int num, int size, void* colorResult);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_Invert(int id, short obs, short ill, double* p_data, double* p_result);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_ConvertYxyToLab(short obs, short ill, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Yxy, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Lab);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_ConvertLabToYxy(short obs, short ill, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Lab, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Yxy);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public unsafe extern static int Calc_CalculateUserEquation(int mode, int number, int size, void* colorResult);
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetAvailableItemCount();
        [DllImport(@"calccolordll\Win32\CalculateColor.dll")]
        public extern static int Calc_GetAvailableItem(int number, ref CalculateColorHelper.AvailableItem availableItem);

        /// <summary>
        /// Public constructor on a class whose members are all static; creating an instance does
        /// nothing.
        /// </summary>
        public CalcColor32BitImporter(){}
        /// <summary>
        /// Builds the path argument from two string resources and hands it to the native
        /// initializer. Call this before any other Calc_ function on this class.
        /// </summary>
        public static void Calc_Initialize()
        {
            // Keeps only the directory part of resource entry 0. If that entry has no directory
            // part, the builder starts out empty.
            StringBuilder path = new StringBuilder(Path.GetDirectoryName(StringResources.Get(0)));
            // Resource entry 78 is appended as is, so any separator between the two parts must
            // come from the resource text.
            path.Append(StringResources.Get(78));
            Calc_Initialize(path);
        }
    }

    /// <summary>
    /// Mirrors CalcColor32BitImporter entry for entry but binds to the library under the x64
    /// folder. Unlike the 32-bit importer it is static, and it takes its directory from resource
    /// entry 84 instead of entry 0.
    /// </summary>
    internal static class CalcColor64BitImporter
    {
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        extern private static void Calc_Initialize(StringBuilder path);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetBusinessUnit(int businessUnit);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetBusinessUnit();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetSoftwareVariation(int variation);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetSoftwareVariation();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetObserverAndIlluminant(short obsIllCount, short observer, short illuminant);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetObserverAndIlluminant(short obsIllCount, ref short observer, ref short illuminant);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_ClearUserIlluminant(short idIlluminant);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_SetUserIlluminant(short idIlluminant, CalculateColorHelper.CalcUserIlluminantData* userIlluminantData);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetObserverListCount();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetObserverItem(int number, ref CalculateColorHelper.ItemProp itemProperty);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetIlluminantListCount();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetIlluminantItem(int number, ref CalculateColorHelper.ItemProp itemProperty);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_ClearObserverAndIlluminant();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetTargetData(int number, ref CalculateColorHelper.DataInfo dataInfo);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static void Calc_ClearTargetData();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetSampleData(int number, ref CalculateColorHelper.DataInfo dataInfo);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static void Calc_ClearSampleData();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_SetUserEquation(int id, StringBuilder equation);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetUserEquation(int id, StringBuilder equation);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_ClearUserEquation(int id);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_SetDataForUserEquation(int mode, int number, void* colorResult, int datacount);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static void Calc_ClearDataForUserEquation();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_SetCalcParameter(int id, double* p_data);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_CalculateColor(int mode, int num, int size, void* colorResult);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_Invert(int id, short obs, short ill, double* p_data, double* p_result);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_ConvertYxyToLab(short obs, short ill, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Yxy, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Lab);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_ConvertLabToYxy(short obs, short ill, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Lab, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] Yxy);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public unsafe extern static int Calc_CalculateUserEquation(int mode, int number, int size, void* colorResult);
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetAvailableItemCount();
        [DllImport(@"calccolordll\x64\\CalculateColor.dll")]
        public extern static int Calc_GetAvailableItem(int number, ref CalculateColorHelper.AvailableItem availableItem);

        /// <summary>
        /// Same path construction as the 32-bit initializer, except the directory comes from
        /// resource entry 84. It must run before the other 64-bit entry points are used.
        /// </summary>
        public static void Calc_Initialize()
        {
            StringBuilder path = new StringBuilder(Path.GetDirectoryName(StringResources.Get(84)));
            path.Append(StringResources.Get(78));
            Calc_Initialize(path);
        }
    }

    /// <summary>
    /// Single entry point for callers. Every method branches on Is64Bit, so managed code never
    /// names a native importer directly.
    /// </summary>
    public static class CalcColorAdapter
    {
        /// <summary>
        /// A public mutable field. Anything that assigns it after the static constructor changes
        /// which native library every later call is sent to.
        /// </summary>
        public static bool Is64Bit;

        static CalcColorAdapter()
        {
            // IntPtr.Size reports the pointer size of the running process, not of the operating
            // system: a 32-bit process on a 64-bit Windows gets 4 and uses the Win32 library.
            Is64Bit = IntPtr.Size == 8;
        }

        /// <summary>
        /// Must run before the other wrappers, since it passes the native library the path it is
        /// given.
        /// </summary>
        public static void Calc_Initialize()
        {
            if (Is64Bit)
            {
                CalcColor64BitImporter.Calc_Initialize();
            }
            else
            {
                CalcColor32BitImporter.Calc_Initialize();
            }
        }

        public static CalcErrorCode Calc_SetBusinessUnit(BusinessUnit businessUnit)
        {
            // The enum is sent as its underlying integer. The native return code is cast back to
            // CalcErrorCode without checking that the value is a defined member.
            int businessUnitInt = (int)businessUnit;
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetBusinessUnit(businessUnitInt);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetBusinessUnit(businessUnitInt);
            }
        }

        public static BusinessUnit Calc_GetBusinessUnit()
        {
            // Tests the negated flag with the branches swapped; it still sends a 64-bit process to
            // the x64 library.
            if (!Is64Bit)
            {
                return (BusinessUnit)CalcColor32BitImporter.Calc_GetBusinessUnit();
            }
            else
            {
                return (BusinessUnit)CalcColor64BitImporter.Calc_GetBusinessUnit();
            }
        }

        public static CalcErrorCode Calc_SetSoftwareVariation(SoftwareVariation variation)
        {
            int variationInt = (int)variation;
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetSoftwareVariation(variationInt);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetSoftwareVariation(variationInt);
            }
        }

        public static SoftwareVariation Calc_GetSoftwareVariation()
        {
            if (!Is64Bit)
            {
                return (SoftwareVariation)CalcColor32BitImporter.Calc_GetSoftwareVariation();
            }
            else
            {
                return (SoftwareVariation)CalcColor64BitImporter.Calc_GetSoftwareVariation();
            }
        }

        public static CalcErrorCode Calc_SetObserverAndIlluminant(short obsIllCount, short observer, short illuminant)
        {
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetObserverAndIlluminant(obsIllCount, observer, illuminant);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetObserverAndIlluminant(obsIllCount, observer, illuminant);
            }
        }

        /// <summary>
        /// Returns the raw native int, not a CalcErrorCode, so callers must read the code
        /// themselves; observer and illuminant are filled through ref.
        /// </summary>
        public static int Calc_GetObserverAndIlluminant(short obsIllCount, ref short observer, ref short illuminant)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetObserverAndIlluminant(obsIllCount, ref observer, ref illuminant);
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetObserverAndIlluminant(obsIllCount, ref observer, ref illuminant);
            }
        }

        public static int Calc_ClearUserIlluminant(short idIlluminant)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_ClearUserIlluminant(idIlluminant);
            }
            else
            {
                return CalcColor32BitImporter.Calc_ClearUserIlluminant(idIlluminant);
            }
        }

        /// <summary>
        /// The pointer goes straight through to the native call; pinning or allocating the data
        /// stays the caller's job.
        /// </summary>
        public unsafe static int Calc_SetUserIlluminant(short idIlluminant, CalculateColorHelper.CalcUserIlluminantData* userIlluminantData)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_SetUserIlluminant(idIlluminant, userIlluminantData);
            }
            else
            {
                return CalcColor32BitImporter.Calc_SetUserIlluminant(idIlluminant, userIlluminantData);
            }
        }
        public static int Calc_GetObserverListCount()
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetObserverListCount();
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetObserverListCount();
            }
        }

        public static int Calc_GetObserverItem(int number, ref CalculateColorHelper.ItemProp itemProperty)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetObserverItem(number, ref itemProperty);
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetObserverItem(number, ref itemProperty);
            }
        }

        public static int Calc_GetIlluminantListCount()
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetIlluminantListCount();
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetIlluminantListCount();
            }
        }

        public static int Calc_GetIlluminantItem(int number, ref CalculateColorHelper.ItemProp itemProperty)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetIlluminantItem(number, ref itemProperty);
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetIlluminantItem(number, ref itemProperty);
            }
        }

        public static int Calc_ClearObserverAndIlluminant()
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_ClearObserverAndIlluminant();
            }
            else
            {
                return CalcColor32BitImporter.Calc_ClearObserverAndIlluminant();
            }
        }

        /// <summary>
        /// dataInfo is passed by ref, so the native side receives a pointer to the caller's struct
        /// and any changes it makes are visible afterwards.
        /// </summary>
        public static CalcErrorCode Calc_SetTargetData(int number, ref CalculateColorHelper.DataInfo dataInfo)
        {
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetTargetData(number, ref dataInfo);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetTargetData(number, ref dataInfo);
            }
        }

        /// <summary>
        /// Returns nothing because the native function returns void; there is no way to detect a
        /// failure here.
        /// </summary>
        public static void Calc_ClearTargetData()
        {
            if (Is64Bit)
            {
                CalcColor64BitImporter.Calc_ClearTargetData();
            }
            else
            {
                CalcColor32BitImporter.Calc_ClearTargetData();
            }
        }

        public static CalcErrorCode Calc_SetSampleData(int number, ref CalculateColorHelper.DataInfo dataInfo)
        {
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetSampleData(number, ref dataInfo);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetSampleData(number, ref dataInfo);
            }
        }

        public static void Calc_ClearSampleData()
        {
            if (Is64Bit)
            {
                CalcColor64BitImporter.Calc_ClearSampleData();
            }
            else
            {
                CalcColor32BitImporter.Calc_ClearSampleData();
            }
        }

        /// <summary>
        /// Wraps the string in a StringBuilder to match the native signature. A null equation gives
        /// an empty builder, so an empty string is sent rather than a null pointer.
        /// </summary>
        public static CalcErrorCode Calc_SetUserEquation(int id, string equation)
        {
            StringBuilder builder = new StringBuilder(equation);
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_SetUserEquation(id, builder);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_SetUserEquation(id, builder);
            }
        }

        /// <summary>
        /// The equation out-value comes from a fixed 1024-character buffer that the library fills
        /// for the given id.
        /// </summary>
        public static CalcErrorCode Calc_GetUserEquation(int id, ref string equation)
        {
            // Cleared first so the caller's old text is never left in place, though it is
            // overwritten again below.
            equation = null;
            CalcErrorCode result;
            // The library takes no buffer size and writes the whole stored equation, so the
            // buffer has room for a long one; the default 16 characters would be overrun.
            StringBuilder sb = new StringBuilder(1024);
            if (Is64Bit)
            {
                result = (CalcErrorCode)CalcColor64BitImporter.Calc_GetUserEquation(id, sb);
            }
            else
            {
                result = (CalcErrorCode)CalcColor32BitImporter.Calc_GetUserEquation(id, sb);
            }
            // Runs whatever the result code is, so on an error the caller gets whatever the buffer
            // holds, which is an empty string if the library wrote nothing.
            equation = sb.ToString();
            return result;
        }

        public static CalcErrorCode Calc_ClearUserEquation(int id)
        {
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_ClearUserEquation(id);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_ClearUserEquation(id);
            }
        }

        /// <summary>
        /// Copies datacount elements of colorResult into one unmanaged block, passes its address,
        /// then reads the block back into the same array. Any changes the library makes to the
        /// elements reach the caller. The ref only lets the array's elements be replaced; the array
        /// reference itself is never reassigned.
        /// </summary>
        public unsafe static CalcErrorCode Calc_SetDataForUserEquation(CalcMode mode, int number, ref CalculateColorHelper.ColorResult[] colorResult, int datacount)
        {
            CalcErrorCode value;
            // Starts as IntPtr.Zero so the finally block can free it even if marshaling fails
            // before a buffer is assigned; freeing IntPtr.Zero does nothing.
            IntPtr serializedArray = IntPtr.Zero;
            try
            {
                if (Is64Bit)
                {
                    // datacount must not exceed colorResult.Length; otherwise the copy loop
                    // indexes past the end of the array and throws.
                    serializedArray = MarshalStructArray64<CalculateColorHelper.ColorResult>(colorResult, datacount);
                    value = (CalcErrorCode)CalcColor64BitImporter.Calc_SetDataForUserEquation((int)mode, number, serializedArray.ToPointer(), datacount);
                    // Reads back the full datacount elements after the call, so the caller's array
                    // reflects the library's copy of the data.
                    MarshalPtrToStructArray64<CalculateColorHelper.ColorResult>(serializedArray, colorResult, datacount);
                }
                else
                {
                    serializedArray = MarshalStructArray32<CalculateColorHelper.ColorResult>(colorResult, datacount);
                    value = (CalcErrorCode)CalcColor32BitImporter.Calc_SetDataForUserEquation((int)mode, number, serializedArray.ToPointer(), datacount);
                    MarshalPtrToStructArray32<CalculateColorHelper.ColorResult>(serializedArray, colorResult, datacount);
                }
            }
            finally
            {
                // Frees the unmanaged block on both success and exception. Nothing keeps the
                // pointer after this, so the library must not hold onto it beyond the call.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(serializedArray);
            }
            return value;
        }

        /// <summary>
        /// Raw pointer passthrough that returns the native int unchanged. The caller must pin
        /// p_data and size it for the parameter id it sets.
        /// </summary>
        public unsafe static int Calc_SetCalcParameter(int id, double* p_data)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_SetCalcParameter(id, p_data);
            }
            else
            {
                return CalcColor32BitImporter.Calc_SetCalcParameter(id, p_data);
            }
        }
        
        /// <summary>
        /// Same copy-in, call, copy-back sequence as Calc_SetDataForUserEquation. Results come back
        /// in the caller's array, and count elements are both marshaled and reported to the library
        /// as the size.
        /// </summary>
        public unsafe static CalcErrorCode Calc_CalculateColor(CalcMode mode, int num, int count, ref CalculateColorHelper.ColorResult[] results)
        {
            CalcErrorCode value;
            IntPtr serializedArray = IntPtr.Zero;
            try
            {
                if (Is64Bit)
                {
                    // Marshals the current contents of results, so the array must already hold
                    // count initialized elements even though the library is expected to write
                    // them.
                    serializedArray = MarshalStructArray64<CalculateColorHelper.ColorResult>(results, count);
                    value = (CalcErrorCode)CalcColor64BitImporter.Calc_CalculateColor((int)mode, num, count, serializedArray.ToPointer());
                    // Overwrites elements 0 to count-1 of results with what the library left in
                    // the buffer; elements past count stay untouched.
                    MarshalPtrToStructArray64<CalculateColorHelper.ColorResult>(serializedArray, results, count);
                }
                else
                {
                    serializedArray = MarshalStructArray32<CalculateColorHelper.ColorResult>(results, count);
                    value = (CalcErrorCode)CalcColor32BitImporter.Calc_CalculateColor((int)mode, num, count, serializedArray.ToPointer());
                    MarshalPtrToStructArray32<CalculateColorHelper.ColorResult>(serializedArray, results, count);
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(serializedArray);
            }
            return value;
        }

        /// <summary>
        /// Same marshaling pattern as Calc_CalculateColor, here for user equations: size elements
        /// go out, are processed by the library and come back into results.
        /// </summary>
        public unsafe static CalcErrorCode Calc_CalculateUserEquation(CalcMode mode, int number, int size, ref CalculateColorHelper.ColorResult[] results)
        {
            CalcErrorCode value;
            IntPtr serializedArray = IntPtr.Zero;
            try
            {
                if (Is64Bit)
                {
                    serializedArray = MarshalStructArray64<CalculateColorHelper.ColorResult>(results, size);
                    value = (CalcErrorCode)CalcColor64BitImporter.Calc_CalculateUserEquation((int)mode, number, size, serializedArray.ToPointer());
                    MarshalPtrToStructArray64<CalculateColorHelper.ColorResult>(serializedArray, results, size);
                }
                else
                {
                    serializedArray = MarshalStructArray32<CalculateColorHelper.ColorResult>(results, size);
                    value = (CalcErrorCode)CalcColor32BitImporter.Calc_CalculateUserEquation((int)mode, number, size, serializedArray.ToPointer());
                    MarshalPtrToStructArray32<CalculateColorHelper.ColorResult>(serializedArray, results, size);
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(serializedArray);
            }
            return value;
        }

        /// <summary>
        /// Allocates one contiguous unmanaged block of count structs and writes each element in
        /// turn. The caller owns the block and must release it with FreeHGlobal.
        /// </summary>
        private static IntPtr MarshalStructArray32<T>(T[] arry, int count)
        {
            var arraySize = Marshal.SizeOf(typeof(T));
            // The total is the marshaled struct size times count. For example, a 40-byte struct
            // and a count of 3 allocate 120 bytes.
            IntPtr Buff = Marshal.AllocHGlobal(arraySize * count);
            var index = Enumerable.Range(0, count);
            foreach (var value in index)
            {
                // Element addresses are computed in 32-bit arithmetic. In the 120-byte example,
                // element 2 starts at base plus 80. The 64-bit variant exists because ToInt32
                // throws an OverflowException for an address above the 32-bit range.
                var elementPtr = new System.IntPtr(Buff.ToInt32() + (value * arraySize));
                // fDeleteOld is false because the freshly allocated memory holds no earlier
                // structure whose references would need releasing.
                Marshal.StructureToPtr(arry[value], elementPtr, false);
            }
            return Buff;
        }

        /// <summary>
        /// Reverse of MarshalStructArray32: reads count structs back from the block into the
        /// caller's array at the same offsets used when writing.
        /// </summary>
        private static void MarshalPtrToStructArray32<T>(IntPtr ptr, T[] arry, int count)
        {
            int arraySize = Marshal.SizeOf(typeof(T));
            var index = Enumerable.Range(0, count);
            foreach (var value in index)
            {
                var elementPtr = new System.IntPtr(ptr.ToInt32() + (value * arraySize));
                // Each element is replaced by a newly marshaled struct, so the array keeps its
                // length and only elements 0 to count-1 change.
                arry[value] = (T)Marshal.PtrToStructure(elementPtr, typeof(T));
            }
        }

        /// <summary>
        /// 64-bit twin of MarshalStructArray32: same layout and size calculation, with addresses
        /// taken as 64-bit values.
        /// </summary>
        private static IntPtr MarshalStructArray64<T>(T[] arry, int count)
        {
            var arraySize = Marshal.SizeOf(typeof(T));
            IntPtr Buff = Marshal.AllocHGlobal(arraySize * count);
            var index = Enumerable.Range(0, count);
            foreach (var value in index)
            {
                // value * arraySize is int arithmetic and is then widened into the 64-bit address
                // sum, so each offset itself stays within int range.
                var elementPtr = new System.IntPtr(Buff.ToInt64() + (value * arraySize));
                Marshal.StructureToPtr(arry[value], elementPtr, false);
            }
            return Buff;
        }

        private static void MarshalPtrToStructArray64<T>(IntPtr ptr, T[] arry, int count)
        {
            int arraySize = Marshal.SizeOf(typeof(T));
            var index = Enumerable.Range(0, count);
            foreach (var value in index)
            {
                var elementPtr = new System.IntPtr(ptr.ToInt64() + (value * arraySize));
                arry[value] = (T)Marshal.PtrToStructure(elementPtr, typeof(T));
            }
        }

        /// <summary>
        /// Raw pointers go straight through. The caller supplies input and output buffers sized for
        /// the given id, and the int result is cast to CalcErrorCode.
        /// </summary>
        public unsafe static CalcErrorCode Calc_Invert(int id, short obs, short ill, double* p_data, double* p_result)
        {
            if (Is64Bit)
            {
                return (CalcErrorCode)CalcColor64BitImporter.Calc_Invert(id, obs, ill, p_data, p_result);
            }
            else
            {
                return (CalcErrorCode)CalcColor32BitImporter.Calc_Invert(id, obs, ill, p_data, p_result);
            }
        }

        /// <summary>
        /// Returns the native int as is. Lab is filled in place, so the caller should pass
        /// three-element arrays for both arguments.
        /// </summary>
        public static int Calc_ConvertYxyToLab(short obs, short ill, double[] Yxy, double[] Lab)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_ConvertYxyToLab(obs, ill, Yxy, Lab);
            }
            else
            {
                return CalcColor32BitImporter.Calc_ConvertYxyToLab(obs, ill, Yxy, Lab);
            }
        }

        public static int Calc_ConvertLabToYxy(short obs, short ill, double[] Lab, double[] Yxy)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_ConvertLabToYxy(obs, ill, Lab, Yxy);
            }
            else
            {
                return CalcColor32BitImporter.Calc_ConvertLabToYxy(obs, ill, Lab, Yxy);
            }
        }

        /// <summary>
        /// Reports how many entries the library lists for Calc_GetAvailableItem; the value is
        /// passed through unchanged.
        /// </summary>
        public static int Calc_GetAvailableItemCount()
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetAvailableItemCount();
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetAvailableItemCount();
            }
        }

        /// <summary>
        /// number selects an entry, and the library copies it into availableItem through the ref
        /// parameter; the int status is returned unconverted.
        /// </summary>
        public static int Calc_GetAvailableItem(int number, ref CalculateColorHelper.AvailableItem availableItem)
        {
            if (Is64Bit)
            {
                return CalcColor64BitImporter.Calc_GetAvailableItem(number, ref availableItem);
            }
            else
            {
                return CalcColor32BitImporter.Calc_GetAvailableItem(number, ref availableItem);
            }
        }
    }
}
