#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
	/// <summary>
	/// ID
	/// </summary>
	public enum SensorToleranceIdEnum
	{
		/// <summary>
		/// Most IDs are negative, while NONE is 0.
		/// </summary>
		NONE            = 0,   // Undefined
		L               = -1,  // L*
		A               = -2,  // a*
		B               = -3,  // b*
		C               = -4,  // c*
		H               = -5,  // h*
		HL              = -6,  // Hunter L
		HA              = -7,  // Hunter a
		HB              = -8,  // Hunter b
		X               = -9,  // X
		Y               = -10, // Y
		Z               = -11, // Z
		SX              = -12, // sx
        SY              = -13, // sy

        WI_E            = -14, // WI(ASTM E313-05 CIE)
        WI_C            = -15, // WI(ASTM E313-00 Ganz)
        TINT_C          = -16, // Tint(ASTM E313-05 CIE)

		YI_E            = -17, // YI(ASTM E313-05)
        YI_D            = -18, // YI(ASTM D1925)

        B_ISO           = -19, // B(ISO2470-1:2009)
		GU              = -20, // Gu(Gunter-Hunter)
        MI              = -21, // MI
		DE              = -22, // DE
		CMC             = -23, // DECMC
		DE94            = -24, // DE94
		DE00            = -25, // DE00
		DEH             = -26, // DEH

		DEP_DIN6175     = -27, // DEP(DIN6175)
		DEC_DIN6175     = -28, // DEC(DIN6175)

		FF              = -29, // Formula A

        DE99O           = -30, // DE99O (OB)

        // Legacy
		DEC_AUDI2000    = -31, // DEC(AUDI2000)
		MDEC_AUDI2000   = -32, // Modified DEC(AUDI2000)
		DECM_AUDI2000   = -33, // DECM(AUDI2000)
		DEP_AUDI2000    = -34, // DEP(AUDI2000)
		MDEP_AUDI2000   = -35, // Modified DEP(AUDI2000)
		DEPM_AUDI2000   = -36, // DEPM(AUDI2000)

		DSTRENGTH_XYZ   = -37, // DStrengthXYZ
		DSTRENGTH_X     = -38, // DStrengthX
		DSTRENGTH_Y     = -39, // DStrengthY
		DSTRENGTH_Z     = -40, // DStrengthZ

		DOPACITY        = -41, // DOpacity
		DGRAYSCALE      = -42, // DGREYSCALE

        WI_G            = -43, // WI(IES-TM-27-15(Greenness))
        TINT_G          = -44, // Tint(IES-TM-27-15(Magenta/Green))

        KSSTRENGTH_DE    = -45, // StrengthDE(K-S)
        KSSTRENGTH_MAX   = -46, // StrengthMax(K-S)
        KSSTRENGTH_APPARENT = -47, // StrengthApparent(K-S)
        STAIN_TEST          = -48, // Stain Test

        FMC2                = -49,  // FMC2
        FMC2_DL             = -50,  // FMC2 DL
        FMC2_DCRG           = -51,  // FMC2 DC(red/green)
        FMC2_DCYB           = -52,  // FMC2 DC(yellow/blue)

        DGLOSS8             = -53,  // Gloss8
        DBLACKNESS          = -54,  // DBlackness
        DJETNESS            = -55,  // DJetness
        DBLACKNESS_HUE      = -56,  // DBlackness-Hue

		DE94SP = -57,        // DE94SP

		/// <summary>
		/// The 99-space IDs are grouped from -101.
		/// </summary>
		L99             = -101, // L*99
		A99             = -102, // a*99
		B99             = -103, // b*99
		C99             = -104, // c*99
		H99             = -105, // h*99

		/// <summary>
		/// Positive 106, unlike the rest of the 99 group, which is negative.
		/// </summary>
		DE99            =  106, // DE99

    }
}
