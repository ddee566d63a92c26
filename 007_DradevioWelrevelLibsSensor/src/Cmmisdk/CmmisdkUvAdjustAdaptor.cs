/*
 * Computes UV adjustment information through a native library, with one static entry point per
 * kind of target: a profile curve, WI, tint, WI and tint together, ISO brightness, or GANZ values.
 * Each public method takes the cut type and the full and cut curve coefficients and passes them by
 * reference to a dispatcher. The dispatcher picks the 32-bit or 64-bit build of the DLL according
 * to the running process. The native result code comes back unchanged while the native side fills
 * the output; the two import classes declare the same six functions and differ only in the DLL
 * they bind to.
 */
using System;
using System.Runtime.InteropServices;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// Every method here is static and keeps no state; the native return code is passed straight
    /// through and none of these methods checks it, so callers must inspect the integer before
    /// relying on output.
    /// </summary>
    public class CmmisdkUvAdjustAdaptor
    {
        public static readonly int SIZE_GG = 5;
        public static readonly int SIZE_GG_PARAM = 7;

        /// <summary>
        /// UVAdjustAPI関数呼び出し (profile値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="profile">プロファイルで求めた値[%]</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>
        public static int CalculateUVAdjustProfile(CMMIUV_CutType cutType, CMMIUV_RefData profile,
                                                    CMMIUV_RefData uvRefDataFull, CMMIUV_RefData uvRefDataCut,
                                                    out CMMIUV_Info output)
        {
            // The out parameter must be assigned before it can be passed by ref, so a default
            // CMMIUV_Info is created for the native call to fill in.
            output = new CMMIUV_Info();
            // The cut type enum travels to the native side as its integer value in the mode
            // argument, so the enum's numeric values have to match what the library expects.
            int ret = CMMISDK_UvAdjust_API.UvAdjustForProfile((int)cutType, ref profile,
                                                            ref uvRefDataFull, ref uvRefDataCut, ref output);

            // The return value is whatever integer the native function produced; output holds what
            // the native side wrote, or the default instance if it wrote nothing.
            return ret;
        }

        /// <summary>
        /// UVAdjustAPI関数呼び出し (WIの値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="infoIndex">指標情報（WI値・BY値）</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>

        public static int CalculateUVAdjustWi(CMMIUV_CutType cutType, CMMIUV_InfoIndex infoIndex,
                                            CMMIUV_RefData uvRefDataFull, CMMIUV_RefData uvRefDataCut,
                                            out CMMIUV_Info output)
        {
            // Same pattern as the profile variant, but the target is a CMMIUV_InfoIndex record
            // instead of a reference curve.
            output = new CMMIUV_Info();
            int ret = CMMISDK_UvAdjust_API.UvAdjustForWi((int)cutType, ref infoIndex,
                                                        ref uvRefDataFull, ref uvRefDataCut, ref output);

            return ret;
        }
        /// <summary>
        /// UVAdjustAPI関数呼び出し (Tintの値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="infoIndex">指標情報（Tint値・BY値）</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>
        public static int CalculateUVAdjustTint(CMMIUV_CutType cutType, CMMIUV_InfoIndex infoIndex,
                                                CMMIUV_RefData uvRefDataFull, CMMIUV_RefData uvRefDataCut,
                                                out CMMIUV_Info output)
        {
            // Tint variant with an identical flow; the CMMIUV_InfoIndex is routed to the native
            // tint function.
            output = new CMMIUV_Info();
            int ret = CMMISDK_UvAdjust_API.UvAdjustForTint((int)cutType, ref infoIndex,
                                                            ref uvRefDataFull, ref uvRefDataCut, ref output);

            return ret;
        }

        /// <summary>
        /// UVAdjustAPI関数呼び出し (WIとTintの値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="infoIndexWi">指標情報（WI値・BY値）</param>
        /// <param name="infoIndexTint">指標情報（Tint値・BY値）</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>
        public static int CalculateUVAdjustWiAndTint(CMMIUV_CutType cutType, CMMIUV_InfoIndex infoIndexWi, CMMIUV_InfoIndex infoIndexTint,
                                                    CMMIUV_RefData uvRefDataFull, CMMIUV_RefData uvRefDataCut,
                                                    out CMMIUV_Info output)
        {
            // Two separate index records are sent, WI first and tint second; swapping the
            // arguments would pass each value where the native function expects the other.
            output = new CMMIUV_Info();
            int ret = CMMISDK_UvAdjust_API.UvAdjustForWiAndTint((int)cutType, ref infoIndexWi, ref infoIndexTint,
                                                                ref uvRefDataFull, ref uvRefDataCut, ref output);

            return ret;
        }

        /// <summary>
        /// UVAdjustAPI関数呼び出し (ISO Brightnessの値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="infoIndex">指標情報（ISO Brightness値・BY値）</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>
        public static int CalculateUVAdjustIso(CMMIUV_CutType cutType, CMMIUV_InfoIndex infoIndex,
                                CMMIUV_RefData uvRefDataFull, CMMIUV_RefData uvRefDataCut,
                                out CMMIUV_Info output)
        {
            // ISO brightness variant with the same flow, routed to the native brightness function.
            output = new CMMIUV_Info();
            int ret = CMMISDK_UvAdjust_API.UvAdjustForIsoBrightness((int)cutType, ref infoIndex,
                                                                    ref uvRefDataFull, ref uvRefDataCut, ref output);

            return ret;
        }

        /// <summary>
        /// UVAdjustAPI関数呼び出し (GANZの値より求める場合)
        /// </summary>
        /// <param name="cutType">目標となるタイプ</param>
        /// <param name="ganz">指標情報（L値・a値・b値・c値・C値（RGB））</param>
        /// <param name="uvRefDataFull">Full曲線補正 係数</param>
        /// <param name="uvRefDataCut">Cut曲線補正 係数</param>
        /// <param name="output">補正情報</param>
        public static int CalculateUVAdjustGanz(CMMIUV_CutType cutType, CMMIUV_InfoGG ganz,
                                                CMMIUV_RefDataGG uvRefDataFull, CMMIUV_RefDataGG uvRefDataCut,
                                                out CMMIUV_Info output)
        {
            // Unlike the other variants, the GANZ path takes CMMIUV_InfoGG input and
            // CMMIUV_RefDataGG coefficients, so coefficients built for the other methods cannot be
            // passed here.
            output = new CMMIUV_Info();
            int ret = CMMISDK_UvAdjust_API.UvAdjustForGanz((int)cutType, ref ganz, ref uvRefDataFull, ref uvRefDataCut, ref output);

            return ret;
        }
    }

    /// <summary>
    /// Bound to the 32-bit native library; its functions are reached only when the process is not
    /// 64-bit, since a DLL of the other bitness cannot be loaded into the process.
    /// </summary>
    internal class CMMISDK_UvAdjust_API_x86
    {
        /// <summary>
        /// The DLL is loaded on the first call to one of these functions, not when the class is
        /// referenced, so a 64-bit process that never calls them never tries to load this library.
        /// </summary>
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForProfile(int mode, ref CMMIUV_RefData profile, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForWi(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForTint(int mode, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForWiAndTint(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForIsoBrightness(int mode, ref CMMIUV_InfoIndex brightness, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x86.dll")]
        public extern static int CMMIUV_UvAdjustForGanz(int mode, ref CMMIUV_InfoGG ganz, ref CMMIUV_RefDataGG dFull, ref CMMIUV_RefDataGG dCut, ref CMMIUV_Info uvinfo);
    }

    /// <summary>
    /// Mirror of the 32-bit import class with the same signatures, bound to the 64-bit library; a
    /// signature change has to be made in both classes to keep the dispatch below valid.
    /// </summary>
    internal class CMMISDK_UvAdjust_API_x64
    {
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForProfile(int mode, ref CMMIUV_RefData profile, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForWi(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForTint(int mode, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForWiAndTint(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForIsoBrightness(int mode, ref CMMIUV_InfoIndex brightness, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo);
        [DllImport("CMMI_UvAdjust_x64.dll")]
        public extern static int CMMIUV_UvAdjustForGanz(int mode, ref CMMIUV_InfoGG ganz, ref CMMIUV_RefDataGG dFull, ref CMMIUV_RefDataGG dCut, ref CMMIUV_Info uvinfo);
    }

    /// <summary>
    /// The single place where the bitness choice is made, so the public wrappers above never
    /// reference the import classes directly.
    /// </summary>
    internal class CMMISDK_UvAdjust_API
    {
        public static int UvAdjustForProfile(int mode, ref CMMIUV_RefData profile, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo)
        {
            // Environment.Is64BitProcess reflects the running process, not the operating system,
            // so a 32-bit process on a 64-bit OS still takes the x86 DLL.
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForProfile(mode, ref profile, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForProfile(mode, ref profile, ref dFull, ref dCut, ref uvinfo);
        }

        /// <summary>
        /// Same dispatch as UvAdjustForProfile; the ref arguments are forwarded so the native
        /// function writes straight into the caller's variables.
        /// </summary>
        public static int UvAdjustForWi(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo)
        {
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForWi(mode, ref wi, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForWi(mode, ref wi, ref dFull, ref dCut, ref uvinfo);
        }

        /// <summary>
        /// Tint dispatch, forwarding the tint index in the position the native signature declares.
        /// </summary>
        public static int UvAdjustForTint(int mode, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo)
        {
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForTint(mode, ref tint, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForTint(mode, ref tint, ref dFull, ref dCut, ref uvinfo);
        }

        /// <summary>
        /// Both index records are forwarded by ref in the order WI then tint, matching the native
        /// signature.
        /// </summary>
        public static int UvAdjustForWiAndTint(int mode, ref CMMIUV_InfoIndex wi, ref CMMIUV_InfoIndex tint, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo)
        {
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForWiAndTint(mode, ref wi, ref tint, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForWiAndTint(mode, ref wi, ref tint, ref dFull, ref dCut, ref uvinfo);
        }

        /// <summary>
        /// Brightness dispatch; like the others it returns the native code without translating it.
        /// </summary>
        public static int UvAdjustForIsoBrightness(int mode, ref CMMIUV_InfoIndex brightness, ref CMMIUV_RefData dFull, ref CMMIUV_RefData dCut, ref CMMIUV_Info uvinfo)
        {
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForIsoBrightness(mode, ref brightness, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForIsoBrightness(mode, ref brightness, ref dFull, ref dCut, ref uvinfo);
        }

        /// <summary>
        /// GANZ dispatch forwards the GG record types, and the same managed types are marshalled to
        /// either DLL.
        /// </summary>
        public static int UvAdjustForGanz(int mode, ref CMMIUV_InfoGG ganz, ref CMMIUV_RefDataGG dFull, ref CMMIUV_RefDataGG dCut, ref CMMIUV_Info uvinfo)
        {
            if (Environment.Is64BitProcess == false)
            {
                return CMMISDK_UvAdjust_API_x86.CMMIUV_UvAdjustForGanz(mode, ref ganz, ref dFull, ref dCut, ref uvinfo);
            }
            return CMMISDK_UvAdjust_API_x64.CMMIUV_UvAdjustForGanz(mode, ref ganz, ref dFull, ref dCut, ref uvinfo);
        }
    }
}
