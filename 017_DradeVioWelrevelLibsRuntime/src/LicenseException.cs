using System;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ライセンス例外のベースクラス
    /// </summary>
    public class WelrevelLicenseException : SystemException
    {
    }

    /// <summary>
    /// 対象フューチャーが無い
    /// </summary>
    public class LicenseServiceFeatureNotfoundException: WelrevelLicenseException
    {
    }

    /// <summary>
    /// メモリの書き込みに失敗
    /// </summary>
    public class LicenseServiceFailedWriteMemoryException : WelrevelLicenseException
    {
    }

    /// <summary>
    /// メモリの読み込みに失敗
    /// </summary>
    public class LicenseServiceFailedReadMemoryException : WelrevelLicenseException
    {
    }
}
