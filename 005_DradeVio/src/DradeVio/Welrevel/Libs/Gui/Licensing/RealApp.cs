/*
 * Holds fixed licensing values as compile-time constants: one year and one word for perpetual
 * terms, one key type, and three families of string keys. Every DISPLAY_, NAME_ and
 * FEATURE_IDENTIFICATION_ value is spelled exactly like its member name, so a key read back from
 * logs or data maps straight to the member that holds it. The class is internal and static, so
 * these values are shared only inside their own assembly and nothing can change them at run time.
 */
namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// The licence texts WelrevelLicenseService compares and shows. The product names (NAME_*), the display
    /// names (DISPLAY_*) and the feature name markers (FEATURE_IDENTIFICATION_*) are each their own key; the
    /// perpetual term, its text and the dongle key type are the ones the older service copy writes out.
    /// </summary>
    internal static class RealApp
    {
        /// <summary>
        /// A perpetual feature ends on 31 December of this year.
        /// </summary>
        public const int PERPETUAL_YEAR = 2500;
        /// <summary>
        /// Unlike the keys below, this value is a plain word and not a copy of its member name, so
        /// its spelling does not set it apart from ordinary text.
        /// </summary>
        public const string PERPETUAL3 = "Perpetual";

        /// <summary>
        /// The key type HaspRuntime reports for a dongle.
        /// </summary>
        public const string LICENSE_TYPE = "HASP-HL";

        /// <summary>
        /// Many display keys come in pairs, a plain one and one with an _HL suffix, such as
        /// DISPLAY_QD and DISPLAY_QD_HL; each is a separate string and nothing here ties the two
        /// together, so a change to one leaves its partner as it was.
        /// </summary>
        public const string DISPLAY_AUTOREJECT = "DISPLAY_AUTOREJECT";
        public const string DISPLAY_CCREUSESERVICE = "DISPLAY_CCREUSESERVICE";
        public const string DISPLAY_CCREUSESERVICESMP = "DISPLAY_CCREUSESERVICESMP";
        public const string DISPLAY_CCREUSESERVICESMPADNR = "DISPLAY_CCREUSESERVICESMPADNR";
        public const string DISPLAY_CCREUSESERVICESMPADNR_HL = "DISPLAY_CCREUSESERVICESMPADNR_HL";
        public const string DISPLAY_CCREUSESERVICESMP_HL = "DISPLAY_CCREUSESERVICESMP_HL";
        public const string DISPLAY_CCREUSESERVICE_HL = "DISPLAY_CCREUSESERVICE_HL";
        public const string DISPLAY_COLORMONITOR = "DISPLAY_COLORMONITOR";
        public const string DISPLAY_CUTTINGLASSO = "DISPLAY_CUTTINGLASSO";
        /// <summary>
        /// These three M3 keys stand alone: none has an _HL partner, and none has a NAME_ key with
        /// the same ending.
        /// </summary>
        public const string DISPLAY_FEATURE_M3_30D_CTRL = "DISPLAY_FEATURE_M3_30D_CTRL";
        public const string DISPLAY_FEATURE_M3_30D_SMP = "DISPLAY_FEATURE_M3_30D_SMP";
        public const string DISPLAY_FEATURE_M3_PLT_30D = "DISPLAY_FEATURE_M3_PLT_30D";
        public const string DISPLAY_FEATURE_M3_PRE_30D = "DISPLAY_FEATURE_M3_PRE_30D";
        public const string DISPLAY_FIERY_LINK = "DISPLAY_FIERY_LINK";
        public const string DISPLAY_FULLCOLORJOBMONITOR = "DISPLAY_FULLCOLORJOBMONITOR";
        public const string DISPLAY_HO = "DISPLAY_HO";
        public const string DISPLAY_HO_HL = "DISPLAY_HO_HL";
        public const string DISPLAY_INSPECTION = "DISPLAY_INSPECTION";
        public const string DISPLAY_INSPECTION_HL = "DISPLAY_INSPECTION_HL";
        /// <summary>
        /// These two maintenance feature keys have no NAME_ counterpart either, while the edition
        /// maintenance keys further down, DISPLAY_WELREVEL_*_MAINTENANCE, do.
        /// </summary>
        public const string DISPLAY_MAINTENANCE_FEATURE_PREMIUM = "DISPLAY_MAINTENANCE_FEATURE_PREMIUM";
        public const string DISPLAY_MAINTENANCE_FEATURE_STANDARD = "DISPLAY_MAINTENANCE_FEATURE_STANDARD";
        public const string DISPLAY_MEDIACHANGE = "DISPLAY_MEDIACHANGE";
        public const string DISPLAY_MEDIACHANGE_HL = "DISPLAY_MEDIACHANGE_HL";
        public const string DISPLAY_NETWORKACTIVATION = "DISPLAY_NETWORKACTIVATION";
        public const string DISPLAY_NETWORKACTIVATION_HL = "DISPLAY_NETWORKACTIVATION_HL";
        /// <summary>
        /// The no-licence keys have an _HL partner but no NAME_ key with the same ending.
        /// </summary>
        public const string DISPLAY_NO_LICENSE = "DISPLAY_NO_LICENSE";
        public const string DISPLAY_NO_LICENSE_HL = "DISPLAY_NO_LICENSE_HL";
        public const string DISPLAY_POD_DEFINITION = "DISPLAY_POD_DEFINITION";
        public const string DISPLAY_POD_DEFINITION_HL = "DISPLAY_POD_DEFINITION_HL";
        public const string DISPLAY_POD_DEFINITION_SMP = "DISPLAY_POD_DEFINITION_SMP";
        public const string DISPLAY_POD_DEFINITION_SMP_HL = "DISPLAY_POD_DEFINITION_SMP_HL";
        public const string DISPLAY_QD = "DISPLAY_QD";
        public const string DISPLAY_QD_HL = "DISPLAY_QD_HL";
        public const string DISPLAY_QMSSYSTEMIF = "DISPLAY_QMSSYSTEMIF";
        public const string DISPLAY_QMSSYSTEMIFADNR = "DISPLAY_QMSSYSTEMIFADNR";
        public const string DISPLAY_QMSSYSTEMIFADNR_HL = "DISPLAY_QMSSYSTEMIFADNR_HL";
        public const string DISPLAY_QMSSYSTEMIFDIRNR = "DISPLAY_QMSSYSTEMIFDIRNR";
        public const string DISPLAY_QMSSYSTEMIFDIRNR_HL = "DISPLAY_QMSSYSTEMIFDIRNR_HL";
        public const string DISPLAY_QMSSYSTEMIFDNR = "DISPLAY_QMSSYSTEMIFDNR";
        public const string DISPLAY_QMSSYSTEMIFDNR_HL = "DISPLAY_QMSSYSTEMIFDNR_HL";
        public const string DISPLAY_QMSSYSTEMIF_HL = "DISPLAY_QMSSYSTEMIF_HL";
        public const string DISPLAY_QMS_INTERFACE = "DISPLAY_QMS_INTERFACE";
        public const string DISPLAY_QMS_INTERFACE_HL = "DISPLAY_QMS_INTERFACE_HL";
        public const string DISPLAY_RECONLYCAL = "DISPLAY_RECONLYCAL";
        public const string DISPLAY_RECONLYCAL_HL = "DISPLAY_RECONLYCAL_HL";
        public const string DISPLAY_REMOTEOUTPUTCONTROL = "DISPLAY_REMOTEOUTPUTCONTROL";
        public const string DISPLAY_REMOTEOUTPUTCONTROL_HL = "DISPLAY_REMOTEOUTPUTCONTROL_HL";
        /// <summary>
        /// DISPLAY_REMOTE_OUTPUT_CONTROL and DISPLAY_REMOTEOUTPUTCONTROL above differ only in
        /// underscores, yet they are distinct strings, so an equality test of one against the other
        /// fails; the same holds for the two matching NAME_ keys.
        /// </summary>
        public const string DISPLAY_REMOTE_OUTPUT_CONTROL = "DISPLAY_REMOTE_OUTPUT_CONTROL";
        public const string DISPLAY_REMOTE_OUTPUT_CONTROL_HL = "DISPLAY_REMOTE_OUTPUT_CONTROL_HL";
        public const string DISPLAY_SMPFUNCTION = "DISPLAY_SMPFUNCTION";
        public const string DISPLAY_SMPFUNCTION_HL = "DISPLAY_SMPFUNCTION_HL";
        public const string DISPLAY_SMPINSPECTION = "DISPLAY_SMPINSPECTION";
        public const string DISPLAY_SMPINSPECTION_HL = "DISPLAY_SMPINSPECTION_HL";
        /// <summary>
        /// This key has no _HL partner, unlike the other SMP display keys around it.
        /// </summary>
        public const string DISPLAY_SMPIR_CORRECTION = "DISPLAY_SMPIR_CORRECTION";
        public const string DISPLAY_STOCKCONTROL = "DISPLAY_STOCKCONTROL";
        public const string DISPLAY_STOCKCONTROL_HL = "DISPLAY_STOCKCONTROL_HL";
        /// <summary>
        /// The edition keys have _HL partners while the maintenance keys beside them do not; for
        /// example DISPLAY_WELREVEL_STANDARD_HL exists but DISPLAY_WELREVEL_STANDARD_MAINTENANCE_HL
        /// does not.
        /// </summary>
        public const string DISPLAY_WELREVEL_PREMIUM = "DISPLAY_WELREVEL_PREMIUM";
        public const string DISPLAY_WELREVEL_PREMIUM_HL = "DISPLAY_WELREVEL_PREMIUM_HL";
        public const string DISPLAY_WELREVEL_PREMIUM_MAINTENANCE = "DISPLAY_WELREVEL_PREMIUM_MAINTENANCE";
        public const string DISPLAY_WELREVEL_STANDARD = "DISPLAY_WELREVEL_STANDARD";
        public const string DISPLAY_WELREVEL_STANDARD_HL = "DISPLAY_WELREVEL_STANDARD_HL";
        public const string DISPLAY_WELREVEL_STANDARD_MAINTENANCE = "DISPLAY_WELREVEL_STANDARD_MAINTENANCE";
        /// <summary>
        /// These two markers are keys of their own, not suffixes built from other constants; a text
        /// that holds the string _HL, as many DISPLAY_ keys do, does not thereby contain
        /// FEATURE_IDENTIFICATION_HL.
        /// </summary>
        public const string FEATURE_IDENTIFICATION_HL = "FEATURE_IDENTIFICATION_HL";
        public const string FEATURE_IDENTIFICATION_TIME = "FEATURE_IDENTIFICATION_TIME";
        /// <summary>
        /// No NAME_ key has an _HL form, so a display pair such as DISPLAY_HO and DISPLAY_HO_HL
        /// shares the single key NAME_HO.
        /// </summary>
        public const string NAME_AUTOREJECT = "NAME_AUTOREJECT";
        public const string NAME_CCREUSESERVICE = "NAME_CCREUSESERVICE";
        public const string NAME_CCREUSESERVICESMP = "NAME_CCREUSESERVICESMP";
        public const string NAME_CCREUSESERVICESMPADNR = "NAME_CCREUSESERVICESMPADNR";
        public const string NAME_COLORMONITOR = "NAME_COLORMONITOR";
        public const string NAME_CUTTINGLASSO = "NAME_CUTTINGLASSO";
        public const string NAME_FIERY_LINK = "NAME_FIERY_LINK";
        public const string NAME_FULLCOLORJOBMONITOR = "NAME_FULLCOLORJOBMONITOR";
        public const string NAME_HO = "NAME_HO";
        public const string NAME_INSPECTION = "NAME_INSPECTION";
        public const string NAME_MEDIACHANGE = "NAME_MEDIACHANGE";
        public const string NAME_NETWORKACTIVATION = "NAME_NETWORKACTIVATION";
        public const string NAME_POD_DEFINITION = "NAME_POD_DEFINITION";
        public const string NAME_POD_DEFINITION_SMP = "NAME_POD_DEFINITION_SMP";
        public const string NAME_QD = "NAME_QD";
        public const string NAME_QMSSYSTEMIF = "NAME_QMSSYSTEMIF";
        public const string NAME_QMSSYSTEMIFADNR = "NAME_QMSSYSTEMIFADNR";
        public const string NAME_QMSSYSTEMIFDIRNR = "NAME_QMSSYSTEMIFDIRNR";
        public const string NAME_QMSSYSTEMIFDNR = "NAME_QMSSYSTEMIFDNR";
        public const string NAME_QMS_INTERFACE = "NAME_QMS_INTERFACE";
        public const string NAME_RECONLYCAL = "NAME_RECONLYCAL";
        public const string NAME_REMOTEOUTPUTCONTROL = "NAME_REMOTEOUTPUTCONTROL";
        public const string NAME_REMOTE_OUTPUT_CONTROL = "NAME_REMOTE_OUTPUT_CONTROL";
        public const string NAME_SMPFUNCTION = "NAME_SMPFUNCTION";
        public const string NAME_SMPINSPECTION = "NAME_SMPINSPECTION";
        public const string NAME_SMPIR_CORRECTION = "NAME_SMPIR_CORRECTION";
        public const string NAME_STOCKCONTROL = "NAME_STOCKCONTROL";
        /// <summary>
        /// The edition and maintenance names come in standard and premium pairs, four keys in all,
        /// matching the four DISPLAY_WELREVEL_ keys that have no _HL suffix.
        /// </summary>
        public const string NAME_WELREVEL_PREMIUM = "NAME_WELREVEL_PREMIUM";
        public const string NAME_WELREVEL_PREMIUM_MAINTENANCE = "NAME_WELREVEL_PREMIUM_MAINTENANCE";
        public const string NAME_WELREVEL_STANDARD = "NAME_WELREVEL_STANDARD";
        public const string NAME_WELREVEL_STANDARD_MAINTENANCE = "NAME_WELREVEL_STANDARD_MAINTENANCE";
    }
}
