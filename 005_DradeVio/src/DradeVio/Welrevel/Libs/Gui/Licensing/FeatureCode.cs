namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// The names WelrevelLicenseService gives the licence feature codes. Each one is the same code as
    /// the FEATURE_CODE or MAINTENANCE_CODE member it is set to (6200 is the Standard licence, 6201 the
    /// Premium one, and so on, as the service's comments number them), so the two never drift apart.
    /// </summary>
    public enum FeatureCode
    {
        WelrevelStandard = (int)FEATURE_CODE.NX2_PRO_HL,
        WelrevelPremium = (int)FEATURE_CODE.NX2_LITE_HL,
        ApplicationSL = (int)FEATURE_CODE.NX2_PRO_SL,
        InspectionSL = (int)FEATURE_CODE.NX2_PRO_TimePeriod_SL_3,
        SMPInspectionLicensing = (int)FEATURE_CODE.NX2_PRO_TimePeriod_SL_6,
        SMPManagementLicensing = (int)FEATURE_CODE.NX2_PRO_TimePeriod_SL_12,
        ApplicationHL = (int)FEATURE_CODE.NX2_LITE_SL,
        InspectionHL = (int)FEATURE_CODE.NX2_LITE_TimePeriod_SL,

        /// <summary>
        /// Probed on its own before the editions, as 6300 is.
        /// </summary>
        SentinelWarning = (int)FEATURE_CODE.NX_TRIAL_SL,

        WelrevelMaintenanceStandard = (int)MAINTENANCE_CODE.NX2_SMP_PRO_HL,
        WelrevelMaintenanceStandardGLS = (int)MAINTENANCE_CODE.NX2_SMP_PRO_HL_2,
        WelrevelMaintenanceStandardFCM = (int)MAINTENANCE_CODE.NX2_SMP_PRO_HL_5,
        WelrevelMaintenancePremium = (int)MAINTENANCE_CODE.NX2_SMP_LITE_HL,
        WelrevelMaintenancePremiumGLS = (int)MAINTENANCE_CODE.NX2_SMP_LITE_HL_2,
        WelrevelMaintenancePremiumFCM = (int)MAINTENANCE_CODE.NX2_SMP_LITE_HL_5,
        ApplicationMaintenanceKM1extended = (int)MAINTENANCE_CODE.NX2_SMP_PRO_SL,
        ApplicationMaintenanceKM1 = (int)MAINTENANCE_CODE.NX2_SMP_PRO_SL_2,
        ApplicationMaintenanceCS6 = (int)MAINTENANCE_CODE.NX2_SMP_PRO_SL_5,
        ApplicationMaintenanceKM1ExtendedHL = (int)MAINTENANCE_CODE.NX2_SMP_LITE_SL,
        ApplicationMaintenanceKM1HL = (int)MAINTENANCE_CODE.NX2_SMP_LITE_SL_2,
        ApplicationMaintenanceCS6HL = (int)MAINTENANCE_CODE.NX2_SMP_LITE_SL_5
    }
}
