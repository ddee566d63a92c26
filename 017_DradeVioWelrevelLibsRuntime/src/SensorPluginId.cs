/*
 * Numeric ID constants for sensor plugins in two ranges, 100 to 121 and 200 to 212, plus a smaller
 * set of application plugin IDs.
 */
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// センサのプラグインID
    /// </summary>
    public class SensorPluginId 
    {
        /// <summary>
        /// These are static readonly fields, not const, so they cannot serve as switch case labels
        /// or attribute arguments, and each is read at run time instead of being copied into
        /// calling assemblies.
        /// </summary>
        public static readonly int CM2600d = 100;

        public static readonly int CM2500d = 101;

        public static readonly int CM2500c = 102;

        public static readonly int CM2300d = 103;

        public static readonly int CM700d = 104;

        public static readonly int CM600d = 105;

        public static readonly int CM700dU = 106;

        public static readonly int CM3700A = 107;

        public static readonly int CM3700d = 108;

        public static readonly int CM3700AU = 109;

        public static readonly int CM5 = 110;

        public static readonly int CR5 = 111;

        public static readonly int CF300 = 112;

        public static readonly int CM3600A = 113;

        public static readonly int CM3610A = 114;

        public static readonly int CR400 = 115;

        public static readonly int CR410 = 116;

        public static readonly int DP400 = 117;

        public static readonly int CM512m3A = 118;

        public static readonly int CM512m3 = 119;

        public static readonly int CM512m3AT = 120;

        public static readonly int CM512m3T = 121;

        /// <summary>
        /// The second range restarts at 200 instead of continuing from 121.
        /// </summary>
        public static readonly int CM25cG = 200;

        public static readonly int CMM6 = 201;

        public static readonly int CM36dG = 202;

        public static readonly int CM36d = 203;

        public static readonly int CM23d = 204;

        public static readonly int CM25d = 205;

        public static readonly int CM26d = 206;

        public static readonly int CM26dG = 207;

        public static readonly int CM36dGV = 208;

        public static readonly int CM17d = 209;

        public static readonly int CM16d = 210;

        public static readonly int CM3700APlus = 211;

        public static readonly int CM3700AUPlus = 212;
    }

    /// <summary>
    /// IDs for application plugins, exposed as static read-only properties that return the same
    /// value on each read.
    /// </summary>
    public class ApplicationPluginId
    {
        /// <summary>
        /// The value 100 is also the first sensor plugin ID, so the two sets are separate and a
        /// number alone does not tell them apart.
        /// </summary>
        public static int GeneralQC => 100;

        public static int StandaloneConfigration => 110;

        public static int InspectionApp => 120;
    }
}
