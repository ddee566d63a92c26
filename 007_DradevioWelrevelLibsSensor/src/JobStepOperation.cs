using System;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Sensor {
	/// <summary>
	/// ジョブ内のステップ：測定設定
	/// </summary>
	public class JobStepOperation : IJobStep {
		/// <summary>
		/// 動作ステップ番号
		/// </summary>
		private int stepNum;

		/// <summary>
		/// ステップの種類
		/// </summary>
		private JobStepTypeEnum stepType;

		/// <summary>
		/// 動作ステップのコメント
		/// </summary>
		private string stepComment;

		/// <summary>
		/// 測定データ名
		/// </summary>
		private string measurementDataName;

		/// <summary>
		/// 測定条件
		/// </summary>
		private IMeasurementCondition measurementCondition;

		/// <summary>
		/// オートアベレージ
		/// </summary>
		private int autoAverageTimes;

		/// <summary>
		/// マニュアルアベレージ
		/// </summary>
		private int manualAverageTimes;

		/// <summary>
		/// 絶対値を含めて測定するかどうか
		/// </summary>
		private bool isSetAbsolute;

		/// <summary>
		/// ターゲット番号
		/// </summary>
		private int relationTargetNum;

		/// <summary>
		/// ターゲット
		/// </summary>
		private Target relationTarget;

		/// <summary>
		/// 複数のターゲットを測定する場合のターゲット番号リスト
		/// </summary>
		private int[] relationTargetGroupList;

		/// <summary>
		/// 本体内画像ホルダ番号 - 0～9
		/// </summary>
		private int relationImageNum;

		/// <summary>
		/// 本体内画像を参照状態にするかどうか
		/// </summary>
		private bool isEnablePrev;

		/// <summary>
		/// 本体内画像を参照状態にするかどうか
		/// </summary>
		private bool isEnableNext;

		/// <summary>
		/// The step type is always OPERATION for this class.
		/// </summary>
		public JobStepOperation(int stepNum, string stepComment, string measurementDataName, IMeasurementCondition measurementCondition, int autoAverageTimes, int manualAverageTimes,
								bool isSetAbsolute, int relationTargetNum, Target relationTarget, int[] relationTargetGroupList, int relationImageNum, bool isEnablePrev, bool isEnableNext) {
			this.StepNum = stepNum;
			this.StepType = JobStepTypeEnum.OPERATION;
			this.StepComment = stepComment;
			this.MeasurementDataName = measurementDataName;
			this.MeasurementCondition = measurementCondition;
			this.AutoAverageTimes = autoAverageTimes;
			this.ManualAverageTimes = manualAverageTimes;
			this.IsSetAbsolute = isSetAbsolute;
			this.RelationTargetNum = relationTargetNum;
			this.RelationTarget = relationTarget;

			// The group list is copied, so later changes to the caller's array do not affect this
			// step; a null or empty list is stored as null.
			if (relationTargetGroupList != null && relationTargetGroupList.Length > 0) {
				this.RelationTargetGroupList = new int[relationTargetGroupList.Length];
				Array.Copy(relationTargetGroupList, this.RelationTargetGroupList, relationTargetGroupList.Length);
			}
			else {
				this.RelationTargetGroupList = null;
			}

			this.RelationImageNum = relationImageNum;
			this.IsEnablePrev = isEnablePrev;
			this.IsEnableNext = isEnableNext;
		}


		/// <summary>
		/// 動作ステップ番号
		/// </summary>
		public int StepNum { get => stepNum; private set => stepNum = value; }

		public JobStepTypeEnum StepType { get => stepType; private set => stepType = value; }

		/// <summary>
		/// 動作ステップのコメント
		/// </summary>
		public string StepComment {
			get => stepComment;
			private set => stepComment = value;
		}

		/// <summary>
		/// 測定データ名
		/// </summary>
		public string MeasurementDataName { get => measurementDataName; private set => measurementDataName = value; }

		/// <summary>
		/// 測定条件
		/// </summary>
		public IMeasurementCondition MeasurementCondition { get => measurementCondition; private set => measurementCondition = value; }

		/// <summary>
		/// オートアベレージ
		/// </summary>
		public int AutoAverageTimes { get => autoAverageTimes; private set => autoAverageTimes = value; }

		/// <summary>
		/// マニュアルアベレージ
		/// </summary>
		public int ManualAverageTimes { get => manualAverageTimes; private set => manualAverageTimes = value; }

		/// <summary>
		/// 絶対値を含めて測定するかどうか
		/// </summary>
		public bool IsSetAbsolute { get => isSetAbsolute; private set => isSetAbsolute = value; }

		/// <summary>
		/// ターゲット番号
		/// </summary>
		public int RelationTargetNum { get => relationTargetNum; private set => relationTargetNum = value; }

		/// <summary>
		/// ターゲット
		/// </summary>
		public Target RelationTarget { get => relationTarget; private set => relationTarget = value; }

		/// <summary>
		/// 複数のターゲットを測定する場合のターゲット番号リスト
		/// </summary>
		public int[] RelationTargetGroupList { get => relationTargetGroupList; private set => relationTargetGroupList = value; }

		/// <summary>
		/// 本体内画像ホルダ番号 - 0～9
		/// </summary>
		public int RelationImageNum { get => relationImageNum; private set => relationImageNum = value; }

		/// <summary>
		/// 本体内画像を参照状態にするかどうか
		/// </summary>
		public bool IsEnablePrev { get => isEnablePrev; private set => isEnablePrev = value; }

		/// <summary>
		/// 本体内画像を参照状態にするかどうか
		/// </summary>
		public bool IsEnableNext { get => isEnableNext; private set => isEnableNext = value; }

		/// <summary>
		/// ターゲット番号を変更する.
		/// </summary>
		/// <param name="newTargetNumber"></param>
		public void SetRelationTargetNumber(int newTargetNumber) {
			// Only the number changes; RelationTarget and RelationTargetGroupList keep their
			// values.
			RelationTargetNum = newTargetNumber;
		}
	}
}
