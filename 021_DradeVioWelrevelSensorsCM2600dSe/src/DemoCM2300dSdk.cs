using System.Collections.Generic;

using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// This class is for CM-2300d.
    /// </summary>
    public class DemoCM2300dSdk : DemoCM2600dSeriesSdk
    {
        /// <summary>
        /// constructor
        /// </summary>
        public DemoCM2300dSdk()
            : base()
        {

        }


        #region Initialize instrument information.

        /// <summary>
        /// Initialize instrument information.
        /// </summary>
        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalId)
        {
            // Sets the shared white calibration id first; the InstrumentInfo below carries only
            // this model's identity and spectral layout.
            InstInfoCommInit(ref whiteCalId);
            // Spectral range 360 to 740 at step 10 gives (740 - 360) / 10 + 1 = 39 wavelengths;
            // this model reports the variation its core checks with firmware 3 (3.0.9).
            instrumentInfo = new InstrumentInfo(CM2600dConst.VARIATION_LHS, 9999999, 3, (int)CMMISDK_MEASUREMENT_DATATYPE.CMMISDK_REFLECTANCE, 9, 360, 740, 10);
        }

        #endregion //Initialize instrument information.

        #region Initialize measure definition

        /// <summary>
        /// Initialize SCI/SCE measure
        /// </summary>
        /// <param name="scie">sci sce object</param>
        /// <param name="convertMeasScieTable">conver measScie table</param>
        protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
        {
            // This model supports SCI, SCE and both at once, so all three need a conversion entry
            // to the library's specular component.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCI] = _CMMISDK_SpecularComponent.SC_SCI;
            // The SCE setting measures SCI and SCE together (mode SCI_SCE), so it takes the library's SCI+SCE.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCE] = _CMMISDK_SpecularComponent.SC_SCIE;
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCIE] = _CMMISDK_SpecularComponent.SC_SCIE;
            // All three are selectable, but SCI stays the default, as in the base series.
            List<int> scie_property = new List<int>() { (int)CMMISDK_MEASUREMENT_SCI, (int)CMMISDK_MEASUREMENT_SCE, (int)CMMISDK_MEASUREMENT_SCIE };
            scie.Capability.SetProperty(scie_property);
            scie.Data = (int)CMMISDK_MEASUREMENT_SCI;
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

            // Only the third capability flag is set; the same flags are used by every model in
            // this series.
            TestMeasCapability capability = new TestMeasCapability(false, false, true, false);

            // Initialization is assumed to succeed, because this method always returns no error
            // regardless of the test setup.
            inTest.Initialize(inParam, capability, inMeasArea, inMeasType, inMeasScie, true);

            return LegacySdkError.Success;
        }

        #endregion //Measure
    }
}
