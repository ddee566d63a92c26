#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
	/// <summary>
	/// Type
	/// </summary>
	public enum SensorCustomIndexEnum
	{
		/// <summary>
		/// Positive values are absolute indexes and negative values are differences; 0 means
		/// undefined.
		/// </summary>
		NONE         =  0,  // Undefined
		L            =  1,  // L*
		A            =  2,  // a*
		B            =  3,  // b*
		C            =  4,  // c*
		H            =  5,  // h*
		HL           =  6,  // Hunter L
		HA           =  7,  // Hunter a
		HB           =  8,  // Hunter b
		X            =  9,  // X
		Y            = 10,  // Y
		Z            = 11,  // Z
		SX           = 12,  // sx
		SY           = 13,  // sy

		MH           = 14,  // Mh
		MV           = 15,  // Mv
		MC           = 16,  // Mc

		WI_E         = 17,  // WI(ASTM E313-05 CIE)
		WI_C         = 18,  // WI(ASTM E313-00 Ganz)
        TINT_C       = 19,  // Tint(ASTM E313-05 CIE)

		YI_E         = 20,  // YI(ASTM E313-05)
        YI_D         = 21,  // YI(ASTM D1925)

		B_ISO        = 22,  // B(ISO2470-1:2009)
		GU           = 23,  // Gu(Gunter-Hunter)

		USER_E1      = 24,  // User Whiteness1(E313-05 CIE)
		USER_C1      = 25,  // User Whiteness1(E313-00 Ganz)
		USER_E2      = 26,  // User Whiteness2(E313-05 CIE)
		USER_C2      = 27,  // User Whiteness2(E313-00 Ganz)
		USER_E3      = 28,  // User Whiteness3(E313-05 CIE)
		USER_C3      = 29,  // User Whiteness3(E313-00 Ganz)

		GLOSS8       = 30,  // Gloss8
        WI_G         = 31,  // WI(IES-TM-27-15(Greenness))
        TINT_G       = 32,  // Tint(IES-TM-27-15(Magenta/Green))
        BLACKNESS    = 33,  // Blackness
        JETNESS      = 34,  // Jetness
        BLACKNESS_HUE= 35,  // Blackness - Hue

        /// <summary>
        /// Values from 100 up form a separate group after the gap that follows 35.
        /// </summary>
        YI_E98       = 100, // YI(98:ASTM E313-00)
		B_E          = 101, // B(EKCsuyzy Gardner)
        WI_E96       = 102, // WI(ASTM E313-96)
        WI_H         = 103, // WI(Hunter)

		/// <summary>
		/// The negative differences are not simply the absolute values negated: DL is -1 but DWI_E
		/// is -14 while WI_E is 17.
		/// </summary>
		DL           =  -1,  // Dl*
		DA           =  -2,  // Da*
		DB           =  -3,  // Db*
		DC           =  -4,  // Dc*
		DH           =  -5,  // Dh*

		DHL          =  -6,  // DHunter L
        DHA          =  -7,  // DHunter a
        DHB          =  -8,  // DHunter b

		DX           =  -9,  // DX
        DY           = -10,  // DY
        DZ           = -11,  // DZ
		DSX          = -12,  // Dsx
		DSY          = -13,  // Dsy

        DWI_E        = -14,  // DWI(ASTM E313-05 CIE)
        DWI_C        = -15,  // DWI(ASTM E313-00 Ganz)
        DTINT_C      = -16,  // DTint(ASTM E313-05 CIE)

        DYI_E        = -17,  // DYI(ASTM E313-05)
        DYI_D        = -18,  // DYI(ASTM D1925)

        DB_ISO       = -19,  // DB(ISO2470-1:2009)
		DGU          = -20,  // DGu

		MI           = -21,  // MI
		DE           = -22,  // DE
		CMC          = -23,  // DECMC
		DE94         = -24,  // DE94
		DE00         = -25,  // DE00
		DEH          = -26,  // DEH
        DE99O        = -27,  // DE99O

        STRENGTH_XYZ = -28,  // StrengthXYZ
        STRENGTH_X   = -29,  // StrengthX
        STRENGTH_Y   = -30,  // StrengthY
        STRENGTH_Z   = -31,  // StrengthZ

        GREYSCALE    = -32,  // GREYSCALE

        DWI_G        = -33,  // DWI(IES-TM-27-15(Greenness))
        DTINT_G      = -34,  // DTint(IES-TM-27-15(Magenta/Green))

        KSSTRENGTH_DE    = -35,  // StrengthDE(K-S)
        KSSTRENGTH_MAX   = -36,  // StrengthMax(K-S)
        KSSTRENGTH_APPARENT = -37,  // StrengthApparent(K-S)
        STAIN_TEST          = -38,  // Stain Test

        FMC2                = -39,  // FMC2
        FMC2_DL             = -40,  // FMC2 DL
        FMC2_DCRG           = -41,  // FMC2 DC(red/green)
        FMC2_DCYB           = -42,  // FMC2 DC(yellow/blue)
		
		/// <summary>
		/// Uses the same name text as GLOSS8 (30) but is a different code.
		/// </summary>
		GLOSS_8             = -43,	// Gloss8
        DBLACKNESS          = -44,  // DBlackness
        DJETNESS            = -45,  // DJetness
        DBLACKNESS_HUE      = -46,  // DBlackness-Hue

		DE94SP = -47,         // DE94SP

        /// <summary>
        /// Sits apart at -100; the name reads like WI_E96 but the value is unrelated to 102.
        /// </summary>
        WI_E_96 = -100,      // DWI(ASTM E313-96)
        // No counterpart above: the indexes (and status codes) that the CM-700d, CM-600d, CM-700dU, CM-2300d, CM-2500c, CM-2500d and CM-2600d plug-ins name.
        WI_Stensby = 200, Haze, Opacity, Fluorescence1, Fluorescence2, Ueoctf_1251, UV_CutRatio, LBlue_CutRatio, YellowRedness,
        ShortWavelengthUvIndex, UvIndex, LongWavelengthUvIndex, VisibleRangeUvIndex, kWriteTargetRotateOut, kInAdjustment, kAutoDark, kUVAdjust,
        DSTAR2, TSI, NBI, LI, WI_E313_2012, YBI_E313
	}
}
