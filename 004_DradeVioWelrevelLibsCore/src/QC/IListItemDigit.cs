using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 小数点桁指定
    /// 仕様としてSettingに小数点以下桁数がある
    /// </summary>
    public interface IListItemDigit
    {
        /// <summary>
        /// 小数点以下の桁数
        /// </summary>
        /// <value></value>
        Int32 DecimalDigit { get; set; }
    }
}
