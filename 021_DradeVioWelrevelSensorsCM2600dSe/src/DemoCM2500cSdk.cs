using System.Collections.Generic;

using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// This class is for CM-2500c.
    /// </summary>
    public class DemoCM2500cSdk : DemoCM2600dSeriesSdk
    {
        /// <summary>
        /// constructor
        /// </summary>
        public DemoCM2500cSdk()
            : base()
        {

        }


        #region Initialize instrument information.

        /// <summary>
        /// Initialize instrument information.
        /// </summary>
        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalId)
        {
            // Shares the series white calibration id; only the firmware version differs from its
            // sibling models.
            InstInfoCommInit(ref whiteCalId);
            // This model reports the variation its core checks with firmware 5 (5.0.9), which tells
            // it from its siblings; it keeps the base SCI-only setup, as InitMeasScie is not overridden.
            instrumentInfo = new InstrumentInfo(CM2600dConst.VARIATION_LHS, 9999999, 5, (int)CMMISDK_MEASUREMENT_DATATYPE.CMMISDK_REFLECTANCE, 9, 360, 740, 10);
        }

        #endregion //Initialize instrument information.

        #region Initialize measure definition

        /// <summary>
        /// Initialize measurement measure area setting
        /// </summary>
        /// <param name="area">measure area object</param>
        protected override void InitMeasArea(ref MeasArea area)
        {
            // Same single-area setup as the base series; SCI-only and single-area settings make
            // this the narrowest model.
            List<int> area_property = new List<int>() { (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA };
            area.Capability.SetProperty(area_property);
            area.Data = (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA;
        }

        #endregion //Initialize measure definition

        #region Measure

        /// <summary>
        /// Initialize test measurement
        /// </summary>
        /// <param name="inParam">specification string</param>
        /// <param name="inTest">TestMeasurement object</param>
        /// <param name="inMeasArea">measArea object</param>
        /// <param name="inMeasType">measType object</param>
        /// <param name="inMeasScie">scie sce object</param>
        /// <returns>Processing status Return values</returns>
        protected override LegacySdkError InitTestMeasurement(System.Collections.Generic.Dictionary<string, string> inParam,
            TestMeasurement inTest,
            MeasArea inMeasArea,
            MeasType inMeasType,
            MeasScie inMeasScie)
        {
            // Same capability flags as the other models in the series.
            TestMeasCapability capability = new TestMeasCapability(false, false, true, false);

            // The result is not checked; this method always reports no error.
            inTest.Initialize(inParam, capability, inMeasArea, inMeasType, inMeasScie, true);

            return LegacySdkError.Success;
        }

        #endregion //Measure
    }
}
