using System.Collections.Generic;

using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// This class is for CM-2500d.
    /// </summary>
    public class DemoCM2500dSdk : DemoCM2600dSeriesSdk
    {
        /// <summary>
        /// constructor
        /// </summary>
        public DemoCM2500dSdk()
            : base()
        {

        }


        #region Initialize instrument information.

        /// <summary>
        /// Initialize instrument information.
        /// </summary>
        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalId)
        {
            // Shares the series white calibration id before setting this model's own identity.
            InstInfoCommInit(ref whiteCalId);
            // Position is reported as SCE, yet InitMeasScie below still offers SCI, SCE and both,
            // with SCI as the default.
            instrumentInfo = new InstrumentInfo(CM2600dConst.VARIATION_LHS, 9999999, (int)CMMISDK_MEASUREMENT_POSITION.CMMISDK_SCE, (int)CMMISDK_MEASUREMENT_DATATYPE.CMMISDK_REFLECTANCE, 9, 360, 740, 10);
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
            // All three specular settings need an entry so any selectable value converts to a
            // library component.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCI] = _CMMISDK_SpecularComponent.SC_SCI;
            // The SCE setting measures SCI and SCE together (mode SCI_SCE), so it takes the library's SCI+SCE.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCE] = _CMMISDK_SpecularComponent.SC_SCIE;
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCIE] = _CMMISDK_SpecularComponent.SC_SCIE;
            // SCI remains the default.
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

            // Same capability flags as the other models in the series.
            TestMeasCapability capability = new TestMeasCapability(false, false, true, false);

            // The result is not checked; this method always reports no error.
            inTest.Initialize(inParam, capability, inMeasArea, inMeasType, inMeasScie, true);

            return LegacySdkError.Success;
        }

        #endregion //Measure
    }
}
