using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Sensor {
	/// <summary>
	/// ジョブファイルに内包される情報.
	/// </summary>
	public class JobInfo {
		/// <summary>
		/// ジョブIDのバイトサイズ
		/// </summary>
		public const int JOB_ID_LEN = 16;

		/// <summary>
		/// ジョブ番号
		/// </summary>
		private int jobNum;

		/// <summary>
		/// ジョブ名
		/// </summary>
		private string jobName;

		/// <summary>
		/// 動作ステップの無限ループ指定
		/// </summary>
		private bool stepLoop;

		/// <summary>
		/// ジョブに含まれる画像情報のリスト.
		/// </summary>
		private readonly List<JobImage> imageList;

		/// <summary>
		/// ジョブに含まれるステップ情報のリスト.
		/// </summary>
		private readonly List<IJobStep> stepList;

		/// <summary>
		/// ジョブID
		/// </summary>
		private readonly byte[] jobId;


		public JobInfo(int num, string name, bool loop) {
			this.JobNum = num;
			this.JobName = name;
			this.StepLoop = loop;
			this.imageList = new List<JobImage>();
			this.stepList = new List<IJobStep>();
			// The ID starts as 16 zero bytes, matching JOB_ID_LEN, so SetJobId can copy into it in
			// place.
			this.jobId = Guid.Empty.ToByteArray();
		}

		/// <summary>
		/// 指定されたジョブに関連する番号を取得する.
		/// </summary>
		public int JobNum { get => jobNum; set => jobNum = value; }
		/// <summary>
		/// ジョブ名を取得または設定する.
		/// </summary>
		public string JobName { get => jobName; set => jobName = value; }
		/// <summary>
		/// 最後のステップが実行された時に、最初に戻ってループするかどうかを取得または設定する.
		/// </summary>
		public bool StepLoop { get => stepLoop; set => stepLoop = value; }
		/// <summary>
		/// ジョブに含まれる画像情報のリストを取得する.
		/// </summary>
		public List<JobImage> ImageList { get => imageList; }
		/// <summary>
		/// ジョブに含まれるステップ情報のリストを取得する.
		/// </summary>
		public List<IJobStep> StepList { get => stepList; }

		/// <summary>
		/// ジョブに含まれるステップ数を取得する.
		/// </summary>
		public int StepCount { get => StepList.Count; }

		/// <summary>
		/// ジョブIDを取得する.
		/// </summary>
		public byte[] JobId { get => jobId; }

		/// <summary>
		/// ジョブの情報からジョブ ファイルの構築に使うジョブIDを上書きする.
		/// </summary>
		/// <param name="newJobId"></param>
		public void SetJobId(in byte[] newJobId) {
			// A null ID or one of the wrong length is ignored silently, and the current ID is
			// kept.
			if (newJobId == null || newJobId.Length != JOB_ID_LEN) {
				return;
			}
			// The bytes are copied into the existing array, so a caller keeping its own array
			// cannot change the job ID later.
			Array.Copy(newJobId, this.JobId, JOB_ID_LEN);
		}

		/// <summary>
		/// 出力先専用エリア上書きの有無によって、関連ターゲットの番号を変更する.
		/// </summary>
		/// <param name="isWriteTargetToDedicatedArea">true : ホルダストレージの専用エリアへターゲットを上書き する. false : ホルダストレージの一時領域へターゲットを上書き する.</param>
		/// <param name="targetStartNumber">専用エリアに測定データを出力する場合、ターゲットを上書きする番号開始番号</param>
		public void ChangeFileOutputData(bool isWriteTargetToDedicatedArea, int targetStartNumber) {
			// Without dedicated-area output, step target numbers stay as they are.
			if (!isWriteTargetToDedicatedArea) {
				return;
			}

			foreach (IJobStep step in StepList) {
				if (step is JobStepOperation stepOperation) {
					// A step with target number 0 has no related target and is left unchanged.
					if (stepOperation.RelationTargetNum == 0) {
						continue;
					}
					// Each step maps to its own slot at start + step number. Example: start 100,
					// step 3 gives target 100 + 3 = 103.
					stepOperation.SetRelationTargetNumber(newTargetNumber: targetStartNumber + stepOperation.StepNum);
				}
			}
		}

	}
}
