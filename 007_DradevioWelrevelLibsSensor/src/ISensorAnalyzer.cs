using DradeVio.Welrevel.Libs.Core;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Sensor解析系
    /// </summary>
    public interface ISensorAnalyzer
    {
        /// <summary>
        /// 対象機種が定義している文字列に利用できるパターン
        /// 例えば CR-300/400とFD-7はアルファベットとハイフンを使用できなくするために、正規表現の内容の差異がある。
        /// </summary>
        string UsableCharactorsPattern { get; }

        /// <summary>
        /// 測定データから取得できるinstrumentの情報
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>取得した測定条件情報</returns>
        IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData);

        /// <summary>
        /// 取得した測定条件情報を画面でのコントロールようは文字列として加工し取得する
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>取得した測定条件情報で画面コントロール用の文字列へ加工されたインスタンス</returns>
        IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData);

        /// <summary>
        /// 指定したプロパティを取得する
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <param name="pCode">プロパティコード</param>
        /// <returns>プロパティ一覧</returns>
        IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode);

        /// <summary>
        /// 更新対象画面上のタイトルへ表示するために分光値のピスト最大値を返却
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>分光率内最大値</returns>
        double? GetMaxSpectralValue(MeasuredData measuredData);

        /// <summary>
        /// 更新対象画面上のタイトルへ表示する際にバリデートを行いたい
        /// 入力時にテキストボックスにバリデートを入れておけばテキストボックス完了しエラーハンドリングする
        /// </summary>
        /// <returns>検証結果</returns>
        bool IsValidText(string text);

        /// <summary>
        /// Sensorを当該クラスに与える
        /// </summary>
        /// <param name="realSensor">Sensor</param>
        /// <returns>Sensor情報の詳細解析を行うクラス</returns>
        ISensorAnalyzer SetSensor(ISensor realSensor);
    }
}
