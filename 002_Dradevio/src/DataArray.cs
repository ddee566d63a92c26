/*
 * Holds the results of colour measurements and device checks. SampleDataPack keeps its spectral
 * arrays as double. SampleDataPack32 and TargetDataPack32 keep them as float, and the target pack
 * adds a group list, data attributes, a warning level and colour data. SupportMemo and
 * DiagnosisInfo are plain records with no constructors. The constructors shown only create the
 * collections and the ColorData object. Enum, int and DateTime members keep their default values
 * and strings stay null until a caller sets them, so a fresh pack carries no measurement.
 */
using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// 測定条件と反射率を保持したClass
    /// </summary>
    /// <remarks>反射率はWL360～780の10nm刻みで421項目の配列です</remarks>
    public class SampleDataPack
    {
        /// <summary>測定日時</summary>
        public DateTime date { get; set; }
        /// <summary>測定モード</summary>
        public MeasType meas_type { get; set; }
        /// <summary>測定モード</summary>
        public MeasCondMode meas_mode { get; set; }
        /// <summary>測定口径</summary>
        public MeasArea meas_area { get; set; }
        /// <summary>測定角度</summary>
        public MeasAngle meas_angle { get; set; }
        /// <summary>光源方向(CM-25cG/CM-26dG用)</summary>
        public LightDirection l_direction { get; set; }
        /// <summary>SCI/SCE</summary>
        public MeasCondScie meas_scie { get; set; }
        /// <summary>Measurement condition of effective UV content .</summary>
        /// <remarks> 10/13/14c/15d/16d/17d/18d only</remarks>
        public MeasCondUv meas_uv { get; set; }
        /// <summary>エラー/ワーニング情報</summary>
        public DataWarning warning { get; set; }
        /// <summary>本体診断情報</summary>
        public int diagnosis { get; set; }
        /// <summary>Target No. </summary>
        public int relation_target { get; set; }
        /// <summary>反射率配列</summary>
        /// <para>KeyValuePair[DataId.SPECTRAL_REFLEX... 380 ,390 ,400 ,410 ,420 ,430 ,440 ,450 ,460 ,470 ,480 ,490 ,500 ,510 ,520 ,530 ,540 ,550 ,560 ,570 ,580 ,590 ,600 ,610 ,620 </para>
        public Dictionary<DataId, List<double>> data { get; set; }
        /// <summary>サンプル名</summary>
        public string name { get; set; }

        /// <summary>
        /// サンプル測定データ格納コンストラクタ
        /// </summary>
        public SampleDataPack()
        {
            // The dictionary starts empty, with one list per DataId key filled by the caller.
            // Reading a key that was never added throws KeyNotFoundException, so readers should
            // use TryGetValue or ContainsKey. Adding the same DataId twice with Add throws
            // ArgumentException, while assigning through the indexer replaces the existing list.
            data = new System.Collections.Generic.Dictionary<DataId, List<double>>();
        }
    }

    /// <summary>
    /// ターゲット保持クラス
    /// </summary>
    /// <remarks>反射率はWL360～780の10nm刻みで421項目の配列です</remarks>
    public class TargetDataPack32
    {
        /// <summary>測定日時</summary>
        public DateTime date { get; set; }
        /// <summary>グループ番号リスト  size=グループ数</summary>
        public List<int> group_list { get; set; }
        /// <summary>測定モード</summary>
        public MeasType meas_type { get; set; }
        /// <summary>測定モード</summary>
        public MeasCondMode meas_mode { get; set; }
        /// <summary>測定口径</summary>
        public MeasArea meas_area { get; set; }
        /// <summary>測定角度</summary>
        public MeasAngle meas_angle { get; set; }
        /// <summary>;光源方向(Vx65d/Vx45d only)</summary>
        public LightDirection l_direction { get; set; }
        /// <summary>SCI/SCE</summary>
        public MeasCondScie meas_scie { get; set; }
        /// <summary>UV含有率(浓度)测量条件(uv0～3)</summary>
        /// <remarks>与机种相关</remarks>
        public MeasCondUv meas_uv { get; set; }
        /// <summary>エラー/ワーニング情報</summary>
        public DataWarning warning { get; set; }
        /// <summary>本体診断情報</summary>
        public int diagnosis { get; set; }
        /// <summary>デジタルシリンダ設定値</summary>
        /// <remarks> for CM-1000/3500d/600d/700d</remarks>
        public DataAttr data_attr { get; set; }
        /// <summary>WLワーニングレベル</summary>
        public int warning_level { get; set; }
        /// <summary>反射率配列 4バイト型</summary>
        /// <para>KeyValuePair[DataId.SPECTRAL_REFLEX... 380 ,390 ,400 ,410 ,420 ,430 ,440 ,450 ,460 ,470 ,480 ,490 ,500 ,510 ,520 ,530 ,540 ,550 ,560 ,570 ,580 ,590 ,600 ,610 ,620 </para>
        public Dictionary<DataId, List<float>> data { get; set; }
        /// <summary>カラーデータ</summary>
        public ColorData data_color { get; set; }
        /// <summary>サンプル名</summary>
        public string name { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TargetDataPack32()
        {
            // The list is created empty so group numbers can be appended without a null check. The
            // public setter can still replace it with null, so code that receives a pack from
            // elsewhere cannot rely on this.
            group_list = new List<int>();
            // The values here are float, unlike the double lists in SampleDataPack, so copying
            // between the two pack types needs a cast for each element and loses precision. For
            // example, 0.123456789 stored as float reads back as about 0.12345679.
            data = new Dictionary<DataId, List<float>>();
            // The colour data is created at construction, so data_color is non-null on a new
            // target even before any colour values are filled in. The sample packs have no such
            // member.
            data_color = new ColorData();
        }
    }

    /// <summary>
    /// サンプル測定データ保持クラス
    /// </summary>
    /// <remarks>反射率はWL360～780の10nm刻みで421項目の配列です</remarks>
    public class SampleDataPack32
    {
        /// <summary>測定日時</summary>
        public DateTime date { get; set; }
        /// <summary>測定モード</summary>
        public MeasType meas_type { get; set; }
        /// <summary>測定モード</summary>
        public MeasCondMode meas_mode { get; set; }
        /// <summary>測定口径</summary>
        public MeasArea meas_area { get; set; }
        /// <summary>測定角度</summary>
        public MeasAngle meas_angle { get; set; }
        /// <summary>光源方向(CM-25cG/CM-26dG用)</summary>
        public LightDirection l_direction { get; set; }
        /// <summary>SCI/SCE</summary>
        public MeasCondScie meas_scie { get; set; }
        /// <summary>UV含有率(浓度)测量条件(uv0～3)</summary>
        /// <remarks>与机种相关</remarks>
        public MeasCondUv meas_uv { get; set; }
        /// <summary>エラー/ワーニング情報</summary>
        public DataWarning warning { get; set; }
        /// <summary>本体診断情報</summary>
        public int diagnosis { get; set; }
        /// <summary>関連ターゲット番号</summary>
        public int relation_target { get; set; }
        /// <summary>反射率配列 4バイト型</summary>
        /// <para>KeyValuePair[DataId.SPECTRAL_REFLEX... 380 ,390 ,400 ,410 ,420 ,430 ,440 ,450 ,460 ,470 ,480 ,490 ,500 ,510 ,520 ,530 ,540 ,550 ,560 ,570 ,580 ,590 ,600 ,610 ,620 </para>
        public Dictionary<DataId, List<float>> data { get; set; }
        /// <summary>サンプル名</summary>
        public string name { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SampleDataPack32()
        {
            // This matches the SampleDataPack constructor except that each DataId maps to a List
            // of float, so the same absent-key and duplicate-key rules apply.
            data = new Dictionary<DataId, List<float>>();
        }
    }

    /// <summary>
    /// CMMSDK Support Memo data クラス
    /// </summary>
    public class SupportMemo
    {
        /// <summary>メッセージ受信日時</summary>
        public DateTime date { get; set; }
        /// <summary>場所</summary>
        public string place { get; set; }
        /// <summary>メモ</summary>
        public string memo { get; set; }
    }

    /// <summary>
    /// CMMSDK Diagnosis info クラス
    /// </summary>
    public class DiagnosisInfo
    {
        /// <summary>計測日時</summary>
        public DateTime date { get; set; }
        /// <summary>再現性試験の結果</summary>
        public DiagnosisResult repeatability { get; set; }
        /// <summary>並行性試験の結果</summary>
        public DiagnosisResult reproducibility { get; set; }
        /// <summary>光源試験の結果</summary>
        public DiagnosisResult lightsource { get; set; }
    }
}
