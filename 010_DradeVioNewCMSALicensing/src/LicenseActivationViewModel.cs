/*
 * Declares the numeric feature and product codes and the three-state product state. The transfer
 * wizard refuses to receive while the product state is ENABLE.
 */
using System.Windows;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.Licensing
{
    #region ENUM
    public enum NewCMSA_FEATURE_CODE
    {
        ENABLE = 7000,
        TRIAL = 7100,
        DISABLE = -1
    }

    /// <summary>
    /// This enum shares values with the feature codes and adds DEMO.
    /// </summary>
    public enum NewCMSA_PRODUCT_CODE
    {
        ENABLE = 7000,
        TRIAL = 7100,
        DEMO = 7200,
        DISABLE = -1
    }

    public enum NewCMSA_ProductState
    {
        ENABLE,
        TRIAL,
        DISABLE
    }
    #endregion
}
