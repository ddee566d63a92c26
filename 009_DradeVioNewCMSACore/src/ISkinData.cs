using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using System;
using System.ComponentModel;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データインターフェース
    /// </summary>
    public interface ISkinData : INotifyPropertyChanged
    {
        /// <summary>
        /// データID
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// 測定データ種別
        /// </summary>
        SkinDataTypeEnum SkinDataType { get; }

        /// <summary>
        /// データチェック
        /// </summary>
        bool IsCheckedData { get; set; }

        /// <summary>
        /// 画像ファイルが存在する場合、それを削除する
        /// </summary>
        void DeleteImageIfExist();

        /// <summary>
        /// 適否評価指標のEvaluationResult取得
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon);
    }
}
