/*
 * RealSkinData holds one measured skin sample: its measurement, measurement area, group trait,
 * name, comment, sensor name and data type, plus a SkinEvaluator built from the measurement.
 * GetCalculateResult answers a list item either with one of the object's own descriptive strings
 * or by passing the item to the evaluator. During construction, an empty, newly created comment is
 * filled from the evaluator, and the check mark text is set. DeleteImageIfExist rebuilds the
 * measurement through MeasuredImageRefresher and replaces the evaluator so the two stay in step.
 * ToDTO and FromDTO round-trip through the version 1 DTO.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Helper;
using Prism.Mvvm;
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 実測肌データクラス
    /// </summary>
    public class RealSkinData : BindableBase, ISkinData, ICalculableData
    {
        /// <summary>
        /// The constructor and the IsCheckedData setter choose between these two symbols for the
        /// Checkmark display text.
        /// </summary>
        private static readonly string _isChecked = "☑";
        private static readonly string _noChecked = "☐";

        /// <summary>
        /// 実測肌データのコンストラクタ
        /// </summary>
        /// <param name="measData"></param>
        /// <param name="measArea"></param>
        /// <param name="trait"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="sensorName"></param>
        /// <param name="dataType"></param>
        public RealSkinData(MeasuredData measData, 
                            SkinMeasurementAreaEnum measArea, 
                            GroupTrait trait, 
                            MeasuredDataName name , 
                            MeasuredDataComment comment , 
                            string sensorName,
                            SkinDataTypeEnum dataType)
            : this(measData, measArea, trait, name, comment, Guid.NewGuid(), sensorName, dataType)
        { }

        /// <summary>
        /// 実測肌データのコンストラクタ
        /// </summary>
        /// <param name="measData"></param>
        /// <param name="measArea"></param>
        /// <param name="trait"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        /// <param name="id"></param>
        /// <param name="sensorName"></param>
        /// <param name="dataType"></param>
        public RealSkinData(MeasuredData measData, 
                            SkinMeasurementAreaEnum measArea, 
                            GroupTrait trait, 
                            MeasuredDataName name, 
                            MeasuredDataComment comment, 
                            Guid id,
                            string sensorName,
                            SkinDataTypeEnum dataType)
        {
            // These assignments must come before SetDataCommentIfRealData, because it reads
            // SkinDataComment, GroupTrait and SkinEvaluator.
            this.MeasData = measData;
            this.MeasArea = measArea;
            this.SkinDataName = name;
            this.SkinDataComment = comment;
            this.GroupTrait = trait;
            this.ID = id;
            // The evaluator is bound to this measData instance, so it must be rebuilt whenever
            // MeasData is replaced, as DeleteImageIfExist does.
            this.SkinEvaluator = new SkinEvaluator(measData);
            this.SensorName = sensorName;
            this.SkinDataType = dataType;

            Welrevel.Libs.Core.Property.IProperty sampleImageProp;
            // Only the presence of the SampleImage key counts here; the property value itself is
            // not used.
            this.HasSampleImage = this.MeasData.Properties.TryGetValue(PropertyCode.SampleImage, out sampleImageProp);

            // This has to run after SkinEvaluator is assigned, since it evaluates the DataComment
            // item.
            SetDataCommentIfRealData();

            // The IsCheckedData setter does not run during construction, so Checkmark is set
            // directly; because _isCheckedData starts as true, a new object shows the checked
            // symbol.
            Checkmark = IsCheckedData ? _isChecked : _noChecked;
        }

        /// <summary>
        /// 測定データのID
        /// </summary>
        public Guid ID { get; }

        /// <summary>
        /// 肌測定データ評価クラス
        /// </summary>
        public SkinEvaluator SkinEvaluator { get; private set; }

        /// <summary>
        /// 肌データの種別
        /// </summary>
        public SkinDataTypeEnum SkinDataType { get; }

        /// <summary>
        /// チェック状態
        /// </summary>
        public bool IsCheckedData 
        { 
            get { return _isCheckedData; } 
            set 
            { 
                // BindableBase.SetProperty raises a change notification only when the value
                // actually changes. Checkmark is a plain auto-property, so updating it below
                // raises no notification of its own.
                SetProperty(ref _isCheckedData, value);
                if (_isCheckedData)
                {
                    Checkmark = _isChecked;
                }
                else
                {
                    Checkmark = _noChecked;
                }
            }
        }
        /// <summary>
        /// Every new instance, including DeepCopy results and DTO-restored objects before their
        /// state is applied, starts checked.
        /// </summary>
        private bool _isCheckedData = true;

        /// <summary>
        /// 測定部位
        /// </summary>
        public SkinMeasurementAreaEnum MeasArea { get; }

        /// <summary>
        /// 一致判定対象の情報
        /// </summary>
        public GroupTrait GroupTrait { get; }

        /// <summary>
        /// 色、分光情報
        /// </summary>
        public MeasuredData MeasData { get; private set; }

        /// <summary>
        /// 測定データ名
        /// </summary>
        public MeasuredDataName SkinDataName { get; set; }

        /// <summary>
        /// サンプルコメント
        /// </summary>
        public MeasuredDataComment SkinDataComment { get; set; } 

        /// <summary>
        /// センサ名
        /// </summary>
        public string SensorName { get; private set; }

        /// <summary>
        /// サンプル画像が存在するかどうか
        /// </summary>
        public bool HasSampleImage { get; set; }

        /// <summary>
        /// チェックマーク記号
        /// </summary>
        public string Checkmark { get; set; }

        /// <summary>
        /// データのディープコピー
        /// </summary>
        /// <returns></returns>
        public ICalculableData DeepCopy()
        {
            // The same MeasData, name, comment and trait references are passed on, so the copy
            // shares them, and the ID is kept. Only the evaluator is new. The check state is not
            // passed, so the copy starts checked whatever the source's state. The shared comment
            // already has IsNewlyCreated cleared, so the copy does not re-evaluate it.
            return new RealSkinData(MeasData, MeasArea, GroupTrait, SkinDataName, SkinDataComment, ID, SensorName, SkinDataType);
        }

        /// <summary>
        /// アイテムごとの評価結果を取得する
        /// </summary>
        /// <param name="item">リストアイテム</param>
        /// <param name="obsCon">OBS条件</param>
        /// <returns></returns>
        public IEvaluationResult GetCalculateResult(SkinListItem item, ObservationConditionItem obsCon)
        {
            var tempItem = new SkinListItem(item.OriginalItem);
            // tempItem is the item after the observation condition is applied, and its
            // OriginalItem Id selects the branch below.
            ListItemCreateHelper.ApplyObservationConditionToListItem(item, obsCon, out tempItem);
            switch (tempItem.OriginalItem.Id)
            {
                // Condition, area, name, comment and instrument items are answered with this
                // object's own strings without calling the evaluator.
                case ((int)ListItemCode.ColorObservationCondition):
                    return new StringEvaluationResult(obsCon.DispString());

                case ((int)ListItemCode.MeasurementArea):
                    return new StringEvaluationResult(MeasArea.ToString());

                case ((int)ListItemCode.DataName):
                    return new StringEvaluationResult(this.SkinDataName.DisplayedString);
                    
                case ((int)ListItemCode.DataComment):
                    return new StringEvaluationResult(this.SkinDataComment.DisplayedString);

                case ((int)ListItemCode.InstrumentName):
                    return new StringEvaluationResult(this.SensorName);

                default:
                    // Any other item code is evaluated against GroupTrait using the item with the
                    // observation condition applied.
                    return this.SkinEvaluator.Evaluate(this.GroupTrait, tempItem.OriginalItem);
            }
        }

        /// <summary>
        ///  サンプル画像を削除して分光情報を再作成する
        /// </summary>
        public void DeleteImageIfExist()
        {
            IProperty property = null;
            // When no sample image key exists, nothing changes, so repeated calls are harmless.
            if (this.MeasData.Properties.TryGetValue(PropertyCode.SampleImage, out property))
            {
                MeasuredImageRefresher refresher = new MeasuredImageRefresher(this.MeasData);
                refresher.CopySpectrumData();

                // MeasData is replaced by the rebuilt object, and the evaluator is recreated next
                // so that later results do not come from the old data.
                this.MeasData = refresher.Build();

                SkinEvaluator = new SkinEvaluator(MeasData);
                this.HasSampleImage = false;
            }
        }

        /// <summary>
        /// 肌データをDTOへ変換
        /// </summary>
        /// <returns></returns>
        public ISkinDataDTO ToDTO()
        {
            // The data type is not written, and FromDTO_V1 always restores the object as
            // MeasuredSkinData. The check state is written, and FromDTO_V1 restores it.
            return new SkinDataDTO_V1(this.ID, 
                                      this.IsCheckedData, 
                                      this.MeasData.ToDTO(), 
                                      this.SkinDataName.ToDTO(), 
                                      this.SkinDataComment.ToDTO(), 
                                      this.MeasArea, 
                                      this.GroupTrait.ToDTO(),
                                      this.SensorName);
        }

        /// <summary>
        /// DTOからクラスを生成
        /// </summary>
        /// <returns></returns>
        public static ISkinData FromDTO(ISkinDataDTO dataDto)
        {
            // Only version 1 is handled; any other version throws NotImplementedException.
            if (dataDto.Version == 1)
            {
                return FromDTO_V1(dataDto);
            }

            throw new NotImplementedException();
        }

        private static ISkinData FromDTO_V1(ISkinDataDTO dataDto)
        {
            // A DTO that reports version 1 but is not a SkinDataDTO_V1 falls through to
            // NotSupportedException.
            var skinDataDto = dataDto as SkinDataDTO_V1;
            if (skinDataDto != null)
            {
                var retObj = new RealSkinData(
                    MeasuredData.FromDTO(skinDataDto.SkinMeasuredData),
                    skinDataDto.MeasuredArea,
                    GroupTrait.FromDTO(skinDataDto.GroupTrait),
                    MeasuredDataName.FromDTO(skinDataDto.SkinDataName),
                    MeasuredDataComment.FromDTO(skinDataDto.SkinDataComment),
                    skinDataDto.Id,
                    skinDataDto.SensorName,
                    SkinDataTypeEnum.MeasuredSkinData);
                // This is set through the property, not the constructor, so Checkmark follows the
                // restored state. Without this step, every restored object would show as checked.
                retObj.IsCheckedData = skinDataDto.IsChecked;

                return retObj;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// データコメントがNullまたは空文字で新規作成時のものであれば、評価結果をコメントに入れる
        /// </summary>
        private void SetDataCommentIfRealData()
        {
            //初回のみの処理
            if (string.IsNullOrEmpty(this.SkinDataComment.DisplayedString)
                && this.SkinDataComment.IsNewlyCreated
                )
            {
                // The comment is filled only when its displayed string is null or empty and it is
                // still marked as newly created. If the evaluator does not return a
                // StringEvaluationResult, the comment stays empty.
                var item = ListItemFactory.Create(ListItemCode.DataComment);
                var result = this.SkinEvaluator.Evaluate(this.GroupTrait, item) as StringEvaluationResult;
                if (result != null)
                {
                    this.SkinDataComment = new MeasuredDataComment(result.Value);
                }
            }
            // The flag is cleared on whichever comment object is current. This includes a
            // replacement made above, so DeepCopy or later constructions that pass this comment do
            // not evaluate it again.
            this.SkinDataComment.IsNewlyCreated = false;
        }
    }
}
