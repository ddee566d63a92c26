namespace DradeVio.Welrevel.Libs.Infrastructure.Helper
{
    /// <summary>
    /// カメラのベンダー
    /// </summary>
    public enum ProductVendor
    {
        /// <summary>
        /// オムロン (StCam)
        /// </summary>
        Omron,

        /// <summary>
        /// JAI (PvDotNet)
        /// </summary>
        Jai,
    }

    /// <summary>
    /// ログメッセージの部品
    /// </summary>
    public static class LoggingMessages
    {
        /// <summary>
        /// 適用したカメラの表示名を返す
        /// </summary>
        /// <param name="vendor">ベンダー</param>
        /// <returns>表示名</returns>
        public static string GetAppliedCamera(ProductVendor vendor)
        {
            switch (vendor)
            {
                case ProductVendor.Omron:
                    return "Omron camera (StCam)";
                case ProductVendor.Jai:
                    return "JAI camera (PvDotNet)";
                default:
                    return vendor.ToString();
            }
        }
    }
}
