/*
 * Groups the calls for UV adjustment on a sensor: six setters for input parameters, feeding
 * measured data, running an adjust (either by mode or the Ganz/Griesser variant), and setting,
 * reading and clearing the adjust coefficients. It also exposes information about the last
 * adjustment.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor
{
    public interface IUVAdjustable
    {
        /// <summary>
        /// Each of the six setters pairs a specular component with one IUvInputParameter.
        /// </summary>
        void SetUvProfileInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        void SetUvWIInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        void SetUvTintInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        void SetUvISOBrightnessInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        void SetUvGGInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        void SetUvWITintInputParameter(SpecularComponentEnum specular, IUvInputParameter parameter);

        /// <summary>
        /// Execute CMMI_UVAdjustCalc()
        /// </summary>
        /// <param name="count"></param>
        void SetMeasuredDataForUvAdjust(int count);

        /// <summary>
        /// Performs UV adjust.
        /// </summary>
        /// <param name="mode">UV adjust mode</param>
        void PerformUvAdjust(_CMMISDK_CondUvAdjust mode);

        /// <summary>
        /// Clears the coefficient information held by the instrument.
        /// </summary>
        void ClearCoefForUvAdjust();

        /// <summary>
        /// Performs Ganz/Griesser UV adjust.
        /// </summary>
        void PerformUvAdjustforGanzGriesser();

        /// <summary>
        /// Coefficients are keyed by measurement area and data type, and the adjust condition is
        /// stored with them.
        /// </summary>
        void SetCoefForUvAdjust(_CMMISDK_MeasArea measArea, _CMMISDK_UvAdjustDataType datatype, _CMMISDK_CondUvAdjust cond, CMMISDK_UvAdjustCoef coefdata);

        /// <summary>
        /// Counterpart of SetCoefForUvAdjust: it takes the same area and type keys and returns the
        /// mode and coefficients through out parameters.
        /// </summary>
        void GetUvAdjustCoefData(_CMMISDK_MeasArea measArea, _CMMISDK_UvAdjustDataType datatype, out _CMMISDK_CondUvAdjust mode, out CMMISDK_UvAdjustCoef coef);

        ILastUvAdjustInfo GetLastUVAdjustInfo();
    }
}
