/*
 * Holds a caller-supplied list of sensor tolerance records and answers lookups against it. Analyze
 * must run first to set the list; every query reads that one field, and before it is set the LINQ
 * calls throw ArgumentNullException. One lookup matches on tolerance type, id, observer and
 * illuminant, then on exact parametric L, C and H values. Another gathers records for several ids,
 * split by whether their data type is elliptical. TryFilter checks that both given lists hold
 * concrete SensorToleranceData items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor.Analyzer
{
    /// <summary>
    /// センサー測色値判定器クラス
    /// </summary>
    public class SensorToleranceDataAnalyzer
    {
        /// <summary>
        /// 楕円球許容値のデータリスト
        /// </summary>
        private IEnumerable<ISensorToleranceData> _dataList = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SensorToleranceDataAnalyzer()
        {

        }

        /// <summary>
        /// 許容値データリストを元にセットアップ
        /// </summary>
        /// <param name="sensorToleranceDatas">センサー設定ファイルデータリスト</param>
        /// <returns>セットアップ済みクラスインスタンス</returns>
        public SensorToleranceDataAnalyzer Analyze(IEnumerable<ISensorToleranceData> sensorToleranceDatas)
        {
            _dataList = sensorToleranceDatas;

            // Returning the same instance lets a call chain straight on, as in new
            // SensorToleranceDataAnalyzer().Analyze(list).GetSensorToleranceDatasByToleranceIds(...).
            return this;
        }

        /// <summary>
        /// 主キーを使用してセンサー許容値データリストから１件取得する。
        /// </summary>
        /// <param name="sensorToleranceType">センサー許容値データタイプ</param>
        /// <param name="sensorToleranceId">測定条件</param>
        /// <param name="sensorObserver">プロファイル視野角</param>
        /// <param name="sensorIlluminant">プロファイル照明種</param>
        /// <param name="parametricValueL">lightness</param>
        /// <param name="parametricValueC">chroma</param>
        /// <param name="parametricValueH">hue</param>
        /// <returns>機器測色値判定クラスを返す。</returns>
        public ISensorToleranceData GetSensorToleranceDatasByPrimaryKey(SensorToleranceTypeEnum sensorToleranceType, SensorToleranceIdEnum sensorToleranceId,
            SensorObserverEnum sensorObserver, SensorIlluminantEnum sensorIlluminant,
            double parametricValueL, double parametricValueC, double parametricValueH)
        {
            // The four-key test is kept in a delegate and applied to each record by the Where
            // below.
            var funcWhere = new Func<ISensorToleranceData, SensorToleranceTypeEnum, SensorToleranceIdEnum, SensorObserverEnum, SensorIlluminantEnum, bool>(
                (data, type, id, o, i) =>
                {
                    return data.ToleranceType == type && data.ToleranceId == id && data.Observer == o && data.Illuminant == i;
                });

            // 探す
            var selected = _dataList.Where(x => funcWhere(x, sensorToleranceType, sensorToleranceId, sensorObserver, sensorIlluminant));

            // Any() runs the lazy filter once, and the foreach runs it again from the start.
            if (!selected.Any()) return null;

            // The first record in list order whose coefficients match wins, and later matches are
            // ignored. If none match, the result is null, just as when no record matches the keys.
            foreach (var data in selected)
            {
                // Example: a stored L of 1.0 does not match a requested 1.0000001, and a NaN value
                // never matches.
                if (IsSameParametricCoef(data, parametricValueL, parametricValueC, parametricValueH))
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// 複数種の測定条件を指定して許容値データリストを取得する。
        /// </summary>
        /// <param name="toleranceJudgeMethod">データ判定メソッド</param>
        /// <param name="toleranceIds">測定条件</param>
        /// <returns></returns>
        public IEnumerable<ISensorToleranceData> GetSensorToleranceDatasByToleranceIds(
            ToleranceJudgeMethodEnum toleranceJudgeMethod, params SensorToleranceIdEnum[] toleranceIds)
        {
            List<ISensorToleranceData> productSensorToleranceSets = new List<ISensorToleranceData>();

            // Results are appended per id in argument order. A repeated id adds its records twice,
            // and passing no ids gives an empty array.
            foreach (SensorToleranceIdEnum toleranceId in toleranceIds)
            {
                productSensorToleranceSets.AddRange(GetSensorToleranceDatasByToleranceId(toleranceJudgeMethod, toleranceId));
            }

            // ToArray fixes the result, so the caller does not re-run the lazy per-id queries.
            return productSensorToleranceSets.ToArray();
        }

        /// <summary>
        /// フィルターリストで元リストをフィルターする。
        /// キャストできない場合はfalseを戻す。
        /// </summary>
        /// <param name="originalList">元リスト</param>
        /// <param name="filterList">フィルターデータリスト</param>
        /// <param name="outValue">出力先</param>
        /// <returns></returns>
        public bool TryFilter(IList<ISensorToleranceData> originalList, IList<ISensorToleranceData> filterList, out IList<ISensorToleranceData> outValue)
        {
            outValue = null;

            IList<SensorToleranceData> castedOriginalList;
            IEnumerable<SensorToleranceData> castedFilterList;

            try
            {
                // Cast throws InvalidCastException when an element is not a SensorToleranceData.
                // ToArray forces that check now, so the catch below turns it, or a null list, into
                // false with outValue still null.
                castedOriginalList = originalList.Cast<SensorToleranceData>().ToArray();
                castedFilterList = filterList.Cast<SensorToleranceData>().ToArray();
            }
            catch (Exception)
            {
                return false;
            }

            for (int i = 0; i < castedOriginalList.Count; i++)
            {
                foreach (var filterItem in castedFilterList)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// 許容値データリストを取得する。
        /// </summary>
        protected IEnumerable<ISensorToleranceData> GetToleranceDataList()
        {
            // Returns the stored reference, which is null before Analyze has run.
            return _dataList;
        }

        /// <summary>
        /// 測定条件を指定して許容値データリストを取得する。
        /// </summary>
        /// <param name="toleranceJudgeMethod">データ判定メソッド</param>
        /// <param name="toleranceId">測定条件</param>
        /// <returns></returns>
        private IEnumerable<ISensorToleranceData> GetSensorToleranceDatasByToleranceId(
            ToleranceJudgeMethodEnum toleranceJudgeMethod, SensorToleranceIdEnum toleranceId)
        {
            // With Elliptical, only records of this id whose data type is Elliptical are kept. Any
            // other method keeps every record of this id whose data type is anything but
            // Elliptical.
            if (toleranceJudgeMethod == ToleranceJudgeMethodEnum.Elliptical)
            {
                return _dataList.Where(x => x.ToleranceId == toleranceId && (x.ToleranceDataType == ToleranceDataTypeEnum.Elliptical));
            }
            else
            {
                return _dataList.Where(x => x.ToleranceId == toleranceId && !(x.ToleranceDataType == ToleranceDataTypeEnum.Elliptical));
            }
        }
        /// <summary>
        /// All three values use exact double equality with no tolerance, and the first difference
        /// returns false.
        /// </summary>
        private bool IsSameParametricCoef(ISensorToleranceData dataListItem, double parametricValueL, double parametricValueC, double parametricValueH)
        {
            if (dataListItem.ParametricValueL != parametricValueL) return false;
            if (dataListItem.ParametricValueC != parametricValueC) return false;
            if (dataListItem.ParametricValueH != parametricValueH) return false;
            return true;
        }
    }
}
