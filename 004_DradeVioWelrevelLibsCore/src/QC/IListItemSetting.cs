/*
 * Declares the setting wrapper around a list item and three capabilities a setting item can
 * expose: a recommended digit count, the observers and illuminants it allows, and its calculated
 * color parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// リストアイテムを管理する（共通設定を含む）
    /// </summary>
    public interface IListItemSetting : IDeepCloneable<IListItemSetting>
    {
        /// <summary>
        /// 管理しているリストアイテム
        /// </summary>
        IListItem ListItem { get; }
    }


    /// <summary>
    /// Each capability extends IListItemSettingItem separately, so a setting item can offer any
    /// combination of them.
    /// </summary>
    public interface IListItemSettingDigit : IListItemSettingItem
    {
        /// <summary>
        /// 推奨される小数点以下の桁数
        /// </summary>
        Int32 DefaultDigit { get; }
    }


    /// <summary>
    /// Observers and illuminants are listed separately; no pairing between them is stated here.
    /// </summary>
    public interface IListItemSettingObserverIlluminant : IListItemSettingItem
    {
        /// <summary>
        /// 利用可能観測者
        /// </summary>
        IEnumerable<ObserverEnum> AvailableObservers { get; }


        /// <summary>
        /// 利用可能光源
        /// </summary>
        IEnumerable<IlluminantEnum> AvailableIlluminants { get; }
    }


    public interface IListItemSettingParameter : IListItemSettingItem
    {
        /// <summary>
        /// 計算済み色情報コレクション
        /// </summary>
        CalcColorParameterCollection CalcColorParameters { get; }
    }
}
