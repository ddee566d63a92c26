/*
 * Declares the named integer sets used by the CM700d sensor code, along with three interfaces.
 * Most internal sets come in pairs whose prefixes differ only in a final R or S, and within each
 * pair the member names and values match. The public DefaultTolerance and EnvironmentCondition
 * sets repeat the same numbers. Because matching members share a number, a value moves between
 * sets by casting through int, so any code that depends on that needs the numbers kept in step.
 * None of the types holds state or needs calls in any order.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// SAV and USAV both equal 1, so once a value is stored they are the same value: an equality
    /// check cannot tell them apart, and ToString on 1 may return either name. Compare by number
    /// rather than by name text. MAV alone is 2.
    /// </summary>
    internal enum CDR_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2,
        USAV = 1
    }

    internal enum CDR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    internal enum CDS_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2,
        USAV = 1
    }

    internal enum CDS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// Same numbers as the CDR and CDS area sets, but with mixed-case names. Enum.Parse is
    /// case-sensitive unless ignoreCase is passed, so the text "SAV" does not parse into this type
    /// by default.
    /// </summary>
    internal enum CPR_MeasCondAreaEnum
    {
        Sav = 1,
        Mav = 2,
        Usav = 1
    }

    /// <summary>
    /// SciSce is 3, which is Sci | Sce (1 | 2) in binary. The type has no [Flags] attribute, so
    /// ToString on 3 prints "SciSce" because that name is defined for it.
    /// </summary>
    internal enum CPR_MeasCondModeEnum
    {
        Sci = 1,
        Sce = 2,
        SciSce = 3
    }

    internal enum CPS_MeasCondAreaEnum
    {
        Sav = 1,
        Mav = 2,
        Usav = 1
    }

    internal enum CPS_MeasCondModeEnum
    {
        Sci = 1,
        Sce = 2,
        SciSce = 3
    }

    /// <summary>
    /// YYYYMMDD is 0, so it is the value of any field of this type that was never assigned.
    /// </summary>
    internal enum DFR_DateFormatEnum
    {
        YYYYMMDD = 0,
        MMDDYYYY = 1
    }

    internal enum DFS_DateFormatEnum
    {
        YYYYMMDD = 0,
        MMDDYYYY = 1
    }

    internal enum DPR_DataProtectEnum
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Members start at 1, so the default value 0 has no name here, and Enum.IsDefined returns
    /// false for it.
    /// </summary>
    internal enum DPR_ListIndicationEnum
    {
        NAME = 1,
        DATETIME = 2,
        PSEUDOCOLOR = 3
    }

    internal enum DPR_MeasureScreenSettingEnum
    {
        DETAIL = 0,
        LIST = 1
    }

    internal enum DPR_TargetScreenSettingEnum
    {
        DETAIL = 0,
        LIST = 1
    }

    internal enum DPS_DataProtectEnum
    {
        OFF = 0,
        ON = 1
    }

    internal enum DPS_ListIndicationEnum
    {
        NAME = 1,
        DATETIME = 2,
        PSEUDOCOLOR = 3
    }

    internal enum DPS_MeasureScreenSettingEnum
    {
        DETAIL = 0,
        LIST = 1
    }

    internal enum DPS_TargetScreenSettingEnum
    {
        DETAIL = 0,
        LIST = 1
    }

    /// <summary>
    /// LAB through MANCEL take the values 1 to 6. The ECR, ECS, EnvironmentCondition, TOR, TOS, TTR
    /// and TTS color-space sets use the same values, so a cast between any two of them keeps the
    /// member.
    /// </summary>
    public enum DefaultToleranceColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    /// <summary>
    /// Each member's value equals its trailing digit, from 1 to 8. There is no 0 member, so an
    /// unassigned field holds an undefined value.
    /// </summary>
    public enum DefaultToleranceDefaultAreaEnum
    {
        DEFALUT_AREA_1 = 1,
        DEFALUT_AREA_2 = 2,
        DEFALUT_AREA_3 = 3,
        DEFALUT_AREA_4 = 4,
        DEFALUT_AREA_5 = 5,
        DEFALUT_AREA_6 = 6,
        DEFALUT_AREA_7 = 7,
        DEFALUT_AREA_8 = 8
    }

    public enum DefaultToleranceEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    /// <summary>
    /// DEFAULT is the only member and equals the type's default value. Casting any other int gives
    /// no error, but the result has no name.
    /// </summary>
    public enum DefaultToleranceKindofLimitValueEnum
    {
        DEFAULT = 0
    }

    public enum DefaultToleranceMeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// NONE is 0 and ANGLE8_GLOSS is 6 here, as in the ECR, ECS, EnvironmentCondition, TOS, TTR and
    /// TTS target sets. TOR_TargetIndexEnum gives ANGLE8_GLOSS 8 instead, so a cast through int
    /// between that set and this one does not carry ANGLE8_GLOSS across.
    /// </summary>
    public enum DefaultToleranceTargetIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    public enum DefaultToleranceUsePresenceEnum
    {
        UNUSED = 0,
        USE = 1
    }

    internal enum ECR_DispCondColorIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    internal enum ECR_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum ECR_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    /// <summary>
    /// After NONE = 0 the values run 1 to 11 in declaration order, so a suffix is not the value:
    /// F10 is 9 and F12 is 11. Convert from text or labels by name, not by reading the digits.
    /// </summary>
    internal enum ECR_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    internal enum ECR_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2
    }

    /// <summary>
    /// Each member's value equals its digit, so (int)Number5 is 5. Values above 8 cast without
    /// error but are undefined.
    /// </summary>
    internal enum ECR_KeyNumberEnum
    {
        Number0 = 0,
        Number1 = 1,
        Number2 = 2,
        Number3 = 3,
        Number4 = 4,
        Number5 = 5,
        Number6 = 6,
        Number7 = 7,
        Number8 = 8
    }

    internal enum ECR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    internal enum ECS_DispCondColorIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    internal enum ECS_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum ECS_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    internal enum ECS_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    internal enum ECS_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2
    }

    internal enum ECS_KeyNumberEnum
    {
        Number0 = 0,
        Number1 = 1,
        Number2 = 2,
        Number3 = 3,
        Number4 = 4,
        Number5 = 5,
        Number6 = 6,
        Number7 = 7,
        Number8 = 8
    }

    internal enum ECS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    public enum EnvironmentCondition_ColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    public enum EnvironmentCondition_DispCondColorIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    public enum EnvironmentCondition_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    /// <summary>
    /// The hex literals are successive powers of ten: 0xA = 10, 0x64 = 100, 0x3E8 = 1000, up to
    /// 0x989680 = 10,000,000. Each member therefore sits in its own decimal digit. For example, ABS
    /// + PASS_FAIL = 1001, which is not itself a defined member.
    /// </summary>
    public enum EnvironmentCondition_DispCondType
    {
        ABS = 1,
        DIF = 0xA,
        ABSDIF = 0x64,
        PASS_FAIL = 0x3E8,
        GRAPH_REF = 0x2710,
        GRAPH_DIF = 0x186A0,
        PSEUDO_COLOR = 0xF4240,
        ASSESSMENT = 0x989680
    }

    public enum EnvironmentCondition_IlluminantEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    public enum EnvironmentCondition_KeyNumberEnum
    {
        Number0 = 0,
        Number1 = 1,
        Number2 = 2,
        Number3 = 3,
        Number4 = 4,
        Number5 = 5,
        Number6 = 6,
        Number7 = 7,
        Number8 = 8
    }

    public enum EnvironmentCondition_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    public enum EnvironmentCondition_ObserverEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2
    }

    /// <summary>
    /// Extends ISensor and IDisposable, so an implementer must also supply Dispose. It adds two
    /// read-only properties typed by enums nested in CM700dConst.
    /// </summary>
    public interface ICM600dCore : DradeVio.Welrevel.Libs.Sensor.ISensor, System.IDisposable
    {
        CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get;
        }

        CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get;
        }
    }

    /// <summary>
    /// Same members as ICM600dCore. Because the interfaces are distinct, an object implementing one
    /// is not assignable to the others unless it declares them too.
    /// </summary>
    public interface ICM700dCore : DradeVio.Welrevel.Libs.Sensor.ISensor, System.IDisposable
    {
        CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get;
        }

        CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get;
        }
    }

    /// <summary>
    /// Same two read-only properties as the other two core interfaces, again with ISensor and
    /// IDisposable as bases.
    /// </summary>
    public interface ICM700dUCore : DradeVio.Welrevel.Libs.Sensor.ISensor, System.IDisposable
    {
        CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get;
        }

        CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get;
        }
    }

    /// <summary>
    /// Geo_d8 is the only member and is 0, so it is also the default value.
    /// </summary>
    internal enum IDR_GeometryEnum
    {
        Geo_d8 = 0
    }

    /// <summary>
    /// JAPANESE has no explicit value and takes the previous value plus one, which is 2. The list
    /// stays contiguous from 1 to 7.
    /// </summary>
    internal enum LAR_LanguageEnum
    {
        ENGLISH = 1,
        JAPANESE,
        GERMAN = 3,
        FRENCH = 4,
        SPANISH = 5,
        ITALIAN = 6,
        CHINESE = 7
    }

    internal enum LAS_LanguageEnum
    {
        ENGLISH = 1,
        JAPANESE,
        GERMAN = 3,
        FRENCH = 4,
        SPANISH = 5,
        ITALIAN = 6,
        CHINESE = 7
    }

    internal enum MDR_MeasCondModeEnum
    {
        Sci = 1,
        Sce = 2
    }

    /// <summary>
    /// Cancel is 0, so an unassigned field of this type reads as Cancel, not Start.
    /// </summary>
    internal enum MES_MeasurementControlEnum
    {
        Cancel = 0,
        Start = 1
    }

    internal enum OVR_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1
    }

    internal enum OVS_OnOffAttributeEnum
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// There is no NONE member here, unlike the ECR, ECS and TDR illuminant sets. A value of 0 is
    /// therefore undefined, while A through F12 keep the same values, 1 to 11.
    /// </summary>
    internal enum RCR_DispCondIllEnum
    {
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    internal enum RCR_DispCondObsEnum
    {
        Angle2 = 1,
        Angle10 = 2
    }

    /// <summary>
    /// The sixteen members run consecutively from 1 to 16, so a valid value passes the check value
    /// &gt;= 1 &amp;&amp; value &lt;= 16. There is no 0 member.
    /// </summary>
    internal enum RCR_KindofColorEnum
    {
        XYZ_X = 1,
        XYZ_Y = 2,
        XYZ_Z = 3,
        Yxy_x = 4,
        Yxy_y = 5,
        Lab_L = 6,
        Lab_a = 7,
        Lab_b = 8,
        LCh_C = 9,
        LCh_h = 10,
        Hunter_L = 11,
        Hunter_a = 12,
        Hunter_b = 13,
        Munsell_2_C_H = 14,
        Munsell_2_C_V = 15,
        Munsell_2_C_C = 16
    }

    internal enum RCR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// 0 is named CONFIRM_EXISTENCE_OF_DATA and is also the default value. SCI and SCE keep the
    /// values 1 and 2 used by the other mode sets.
    /// </summary>
    internal enum RDR_MeasCondModeEnum
    {
        CONFIRM_EXISTENCE_OF_DATA = 0,
        SCI = 1,
        SCE = 2
    }

    internal enum SDR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// Only SAV and MAV are declared, without the USAV alias of value 1 found in the CDR, CDS, CPR,
    /// CPS, UCR and UCS area sets. A cast from those sets still lands on SAV.
    /// </summary>
    internal enum SPR_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2
    }

    internal enum SPR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    internal enum SPR_UserProfileAppPresenceEnum
    {
        DEFAULT_PROFILE = 0,
        USER_PROFILE = 1
    }

    internal enum STR_CalibrationWarningStatusEnum
    {
        CalWarnNone = 0,
        CalWarnExist = 1
    }

    internal enum STR_LuminanceExistenceEnum
    {
        Impossible = 0,
        Possible = 1
    }

    internal enum STR_UserProfileExistenceEnum
    {
        DefaultProfile = 0,
        UserProfile = 1
    }

    /// <summary>
    /// Normal is 0 and the default. Warning and Error follow at 1 and 2, so any value of 2 or more
    /// reads as Error only if it is exactly 2; higher values are undefined.
    /// </summary>
    internal enum STR_VoltageStateEnum
    {
        Normal = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// Four states run from 0 to 3. Only 3 is named MeasurementPossible, so testing that state
    /// means comparing for equality with 3.
    /// </summary>
    internal enum STR_WhiteCalibrationExistenceEnum
    {
        DarkCalInvalid_WhiteCalInvalid_UserCalInvalid = 0,
        DarkCalValid_WhiteCalInvalid = 1,
        DarkCalValid_UserCalInvalid = 2,
        MeasurementPossible = 3
    }

    internal enum SWS_RemoteStatusEnum
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// Only LAB, HUNTER_LAB and XYZ are declared, with the values 1, 3 and 5 from the six-member
    /// color-space sets. A cast from those sets of LCH (2), YXY (4) or MANCEL (6) gives an
    /// undefined value here.
    /// </summary>
    internal enum TDR_DispCondColorSpaceEnum
    {
        LAB = 1,
        HUNTER_LAB = 3,
        XYZ = 5
    }

    internal enum TDR_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    internal enum TDR_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2
    }

    internal enum TDR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// REFLECTIVITY is 0, so it is the default of an unassigned field. COLORIMETRIC is 1, in both
    /// this set and TPR_DataAttrEnum.
    /// </summary>
    internal enum TDS_DataAttrEnum
    {
        REFLECTIVITY = 0,
        COLORIMETRIC = 1
    }

    internal enum TDS_DispCondColorSpaceEnum
    {
        LAB = 1,
        HUNTER_LAB = 3,
        XYZ = 5
    }

    internal enum TDS_DispCondIllEnum
    {
        NONE = 0,
        A = 1,
        C = 2,
        D50 = 3,
        D65 = 4,
        F2 = 5,
        F6 = 6,
        F7 = 7,
        F8 = 8,
        F10 = 9,
        F11 = 10,
        F12 = 11
    }

    internal enum TDS_DispCondObsEnum
    {
        ANGLE2 = 1,
        ANGLE10 = 2
    }

    internal enum TDS_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2
    }

    internal enum TDS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    internal enum TOR_DefaultAreaEnum
    {
        DEFALUT_AREA_1 = 1,
        DEFALUT_AREA_2 = 2,
        DEFALUT_AREA_3 = 3,
        DEFALUT_AREA_4 = 4,
        DEFALUT_AREA_5 = 5,
        DEFALUT_AREA_6 = 6,
        DEFALUT_AREA_7 = 7,
        DEFALUT_AREA_8 = 8
    }

    internal enum TOR_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum TOR_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    internal enum TOR_KindofLimitValueEnum
    {
        DEFAULT = 0
    }

    internal enum TOR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// ANGLE8_GLOSS is 8 here, not 6 as in the other target-index sets. Values 6 and 7 are
    /// undefined, so convert ANGLE8_GLOSS to or from those sets by name.
    /// </summary>
    internal enum TOR_TargetIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 8
    }

    internal enum TOR_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1
    }

    internal enum TOS_DefaultAreaEnum
    {
        DEFALUT_AREA_1 = 1,
        DEFALUT_AREA_2 = 2,
        DEFALUT_AREA_3 = 3,
        DEFALUT_AREA_4 = 4,
        DEFALUT_AREA_5 = 5,
        DEFALUT_AREA_6 = 6,
        DEFALUT_AREA_7 = 7,
        DEFALUT_AREA_8 = 8
    }

    internal enum TOS_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum TOS_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    internal enum TOS_KindofLimitValueEnum
    {
        DEFAULT = 0
    }

    internal enum TOS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    internal enum TOS_TargetIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    internal enum TOS_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1
    }

    internal enum TPR_DataAttrEnum
    {
        REFLECTIVITY = 0,
        COLORIMETRIC = 1
    }

    internal enum TPR_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2
    }

    internal enum TPR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2,
        SCISCE = 3
    }

    internal enum TPR_UserProfileAppPresenceEnum
    {
        DEFAULT_PROFILE = 0,
        USER_PROFILE = 1
    }

    internal enum TTR_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum TTR_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    internal enum TTR_KindofLimitValueEnum
    {
        DEFAULT = 0
    }

    internal enum TTR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    internal enum TTR_TargetIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    internal enum TTR_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1
    }

    internal enum TTS_DispCondColorSpaceEnum
    {
        LAB = 1,
        LCH = 2,
        HUNTER_LAB = 3,
        YXY = 4,
        XYZ = 5,
        MANCEL = 6
    }

    internal enum TTS_DispCondEquationEnum
    {
        DE1976 = 1,
        CMC = 2,
        DE1994 = 3,
        DE2000 = 4
    }

    internal enum TTS_KindofLimitValueEnum
    {
        DEFAULT = 0
    }

    internal enum TTS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    internal enum TTS_TargetIndexEnum
    {
        NONE = 0,
        WHITENESS_E313_73 = 1,
        WHITENESS_E313_96 = 2,
        YELLOWNESS_E313_73 = 3,
        YELLOWNESS_D1925 = 4,
        ISO_BRIGHTNESS = 5,
        ANGLE8_GLOSS = 6
    }

    internal enum TTS_UsePresenceEnum
    {
        UNUSED = 0,
        USE = 1
    }

    internal enum UCR_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2,
        USAV = 1
    }

    internal enum UCR_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    internal enum UCS_MeasCondAreaEnum
    {
        SAV = 1,
        MAV = 2,
        USAV = 1
    }

    internal enum UCS_MeasCondModeEnum
    {
        SCI = 1,
        SCE = 2
    }

    /// <summary>
    /// Off is 0 and the default value. The USS set below uses the same numbers.
    /// </summary>
    internal enum USR_UserCalibrationStatusEnum
    {
        Off = 0,
        On = 1
    }

    internal enum USS_UserCalibrationStatusEnum
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// ON is 0 and OFF is 1, the reverse of the OVR, OVS, DPR and SWS on/off sets. A field of this
    /// type that was never assigned therefore reads as ON, and a cast from those sets by value
    /// swaps the meaning.
    /// </summary>
    internal enum gcs_PeriodicCalibrationEnable
    {
        ON = 0,
        OFF = 1
    }
}
