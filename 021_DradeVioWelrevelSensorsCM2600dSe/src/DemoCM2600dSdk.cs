using System.Collections.Generic;

using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// This class is for CM-2600d.
    /// </summary>
    public class DemoCM2600dSdk : DemoCM2600dSeriesSdk
    {
        /// <summary>
        /// constructor
        /// </summary>
        public DemoCM2600dSdk()
            : base()
        {

        }

        #region Initialize instrument information.

        /// <summary>
        /// Initialize instrument information.
        /// </summary>
        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalId)
        {
            // Shares the series white calibration id before setting this model's identity.
            InstInfoCommInit(ref whiteCalId);
            // Same spectral range as its siblings: 39 points from 360 to 740 at step 10.
            instrumentInfo = new InstrumentInfo("CM-2600d", 9999999, (int)CMMISDK_MEASUREMENT_POSITION.CMMISDK_SCE, (int)CMMISDK_MEASUREMENT_DATATYPE.CMMISDK_REFLECTANCE, 9, 360, 740, 10);
        }

        #endregion //Initialize instrument information.

        #region Initialize measure definition

        /// <summary>
        /// Initialize measurement measure area setting
        /// </summary>
        /// <param name="area">measure area object</param>
        protected override void InitMeasArea(ref MeasArea area)
        {
            // The only model here offering two measuring areas; the smaller one stays the default
            // so behavior matches the other models unless changed.
            List<int> area_property = new List<int>() { (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA, (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_08MMDIA };
            area.Capability.SetProperty(area_property);
            area.Data = (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA;
        }

        /// <summary>
        /// Initialize SCI/SCE measure
        /// </summary>
        /// <param name="scie">sci sce object</param>
        /// <param name="convertMeasScieTable">conver measScie table</param>
        protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
        {
            // All three specular settings are registered so every selectable value converts.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCI] = _CMMISDK_SpecularComponent.SC_SCI;
            // The SCE setting measures SCI and SCE together (mode SCI_SCE), so it takes the library's SCI+SCE.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCE] = _CMMISDK_SpecularComponent.SC_SCIE;
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCIE] = _CMMISDK_SpecularComponent.SC_SCIE;
            List<int> scie_property = new List<int>() { (int)CMMISDK_MEASUREMENT_SCI, (int)CMMISDK_MEASUREMENT_SCE, (int)CMMISDK_MEASUREMENT_SCIE };
            scie.Capability.SetProperty(scie_property);
            scie.Data = (int)CMMISDK_MEASUREMENT_SCI;
        }

        /// <summary>
        /// Initialize measure UV
        /// </summary>
        protected override void InitMeasUV(ref MeasUv measUv, ref MeasUvCut measUvCutConv, ref MeasUvLightIntensity measUvLightIntensity)
        {
            // Beyond full UV, four fixed UV levels are offered; the default stays full UV like the
            // base series.
            List<int> uv_property = new List<int>() { (int)CMMISDK_MEASUREMENT_UV, (int)CMMISDK_MEASUREMENT_UV0, (int)CMMISDK_MEASUREMENT_UV25, (int)CMMISDK_MEASUREMENT_UV50, (int)CMMISDK_MEASUREMENT_UV75 };
            measUv.Capability.SetProperty(uv_property);
            measUv.Data = (int)CMMISDK_MEASUREMENT_UV;

            // UV cut offers full UV and UVCUT0, both of which have entries in the data type table
            // when paired with SCI or SCE.
            List<int> measUv_property = new List<int>() { (int)CMMISDK_MEASUREMENT_UV, (int)CMMISDK_MEASUREMENT_UVCUT0 };
            measUvCutConv.Capability.SetProperty(measUv_property);
            measUvCutConv.Data = (int)CMMISDK_MEASUREMENT_UV;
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
