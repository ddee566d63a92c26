using System.ComponentModel;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// IMeasurementConditionControl VM
    /// </summary>
    public interface IMeasurementConditionControlViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 測定条件を返します
        /// </summary>
        /// <returns>測定条件</returns>
        IMeasurementCondition GetMeasurementCondition();

        /// <summary>
        /// 測定条件の複製を返します
        /// </summary>
        /// <returns>測定条件</returns>
        IMeasurementCondition GetMeasurementConditionDeepCloned();

        /// <summary>
        /// 測定条件を設定します
        /// </summary>
        /// <param name="condition">測定条件</param>
        void SetMeasurementCondition(IMeasurementCondition condition);

        /// <summary>
        /// 測定条件が指定の条件を適用できるかどうかを返します
        /// </summary>
        /// <param name="condition">測定条件</param>
        /// <param name="cause">できない理由</param>
        /// <returns>適用できるかどうか</returns>
        bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause);

        /// <summary>
        /// 比較アイテムリストを返します
        /// </summary>
        /// <returns>比較アイテムリスト</returns>
        CompareMeasurementConditionCollection GetCompareItemList();

        /// <summary>
        /// 比較アイテムリストを設定します
        /// </summary>
        /// <param name="targetCompareItemList">比較アイテムリスト</param>
        void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetCompareItemList);

        /// <summary>
        /// 測定条件保存ボタン用ツールチップ文字を返します
        /// </summary>
        /// <returns>ツールチップ文字</returns>
        string GetSaveMeasurementConditionToolTipString();
    }
}
