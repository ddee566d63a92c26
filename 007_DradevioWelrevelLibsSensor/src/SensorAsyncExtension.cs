/*
 * Extension methods on ISensor that run sensor reads on background tasks started with
 * Task.Factory.StartNew and pass each result to caller callbacks instead of collecting it.
 * Cancellation comes from an optional CancellationTokenSource, and a null source means
 * CancellationToken.None, so the work cannot be cancelled. The date-range ReadSamples uses
 * BinarySearch with CompareSampleNumber to find one matching sample, then walks outward in both
 * directions to gather the whole contiguous run of matches. ReadTargets and the date-range
 * ReadSamples log UnhandledMeasuredDataException and continue with the next item, while
 * ReadJobInfos turns cancellation, disposal and sensor exceptions into a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor {
	public static class SensorAsyncExtension {
		/// <summary>
		/// 対象のセンサから非同期でターゲットデータを読み込むタスク.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="targetNumbers">ターゲット番号</param>
		/// <param name="defaultToleranceCollection">判定データ</param>
		/// <param name="onOneTargetReaded">ターゲットデータの読み込み完了時に呼ばれるコールバックメソッド</param>
		/// <param name="source">タスクキャンセル用のCancellationTokenSource</param>
		/// <param name="readSampleParameter">サンプルデータを読み込む際のオプションパラメータ</param>
		/// <param name="onUnhandledMeasuredDataExceptionOccurred">センサの温度上昇要因によるデータ読み込みエラーが発生した場合に、呼ばれるコールバックメソッド</param>
		/// <returns>読み込み中のタスク</returns>
		public static Task ReadTargets(this ISensor sensor, IEnumerable<int> targetNumbers,
									   DefaultToleranceCollection defaultToleranceCollection,
									   Action<Target, int, int[], ISensorToleranceData[], SensorErrorCodeEnum> onOneTargetReaded,
									   CancellationTokenSource source, ReadSampleParameter readSampleParameter = null,
									   Action<int> onUnhandledMeasuredDataExceptionOccurred = null) {
			CancellationToken token = (source != null) ? source.Token : CancellationToken.None;
			// A null parameter is replaced by ReadSampleParameter.None, so the sensor always
			// receives a non-null parameter.
			ReadSampleParameter parameter = (readSampleParameter != null) ? readSampleParameter : ReadSampleParameter.None;

			return Task.Factory.StartNew(() => {
				// ToArray enumerates the caller's sequence once, before any target is read.
				foreach (int eachNumber in targetNumbers.ToArray()) {
					// Cancellation is checked before each read. Because the same token was given
					// to StartNew, the thrown exception ends the task as Canceled rather than
					// Faulted.
					token.ThrowIfCancellationRequested();

					try {
						// The target and its tolerance data are read for the same number and then
						// delivered together, with the group list and error code, in one callback.
						Target newTarget = sensor.ReadTarget(eachNumber, defaultToleranceCollection, parameter, out int[] relationTargetGroupList, out SensorErrorCodeEnum sensorErrorCode);
						ISensorToleranceData[] stds = sensor.ReadToleranceDataList(eachNumber);
						onOneTargetReaded?.Invoke(newTarget, eachNumber, relationTargetGroupList, stds, sensorErrorCode);

					}
					catch (UnhandledMeasuredDataException ex) {
						// Only this exception type is caught for each number; after logging and
						// notifying, the loop moves on to the next number. Any other exception
						// faults the whole task.
						TheLogger.Warning(string.Format("センサの温度上昇要因によるデータ読み込みエラー発生 : ex =  {0}, current number = {1}", ex.Message, eachNumber),
										  typeof(SensorAsyncExtension).FullName, nameof(ReadTargets));
						onUnhandledMeasuredDataExceptionOccurred?.Invoke(eachNumber);
					}
				}

			}, token);
		}

		/// <summary>
		/// 対象のセンサから非同期でサンプルデータを読み込むタスク.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="sampleNumbers">サンプル番号</param>
		/// <param name="onOneSampleReaded">サンプルデータの読み込み完了時に呼ばれるコールバックメソッド</param>
		/// <param name="source">タスクキャンセル用のCancellationTokenSource</param>
		/// <returns>読み込み中のタスク</returns>
		public static Task ReadSamples(this ISensor sensor, IEnumerable<int> sampleNumbers, Action<Sample> onOneSampleReaded, CancellationTokenSource source) {
			CancellationToken token = (source != null) ? source.Token : CancellationToken.None;

			return Task.Factory.StartNew(() => {
				foreach (int eachNumber in sampleNumbers) {
					// Each read uses a new parameter fixed to the Left direction. The read target
					// number and the error code are discarded.
					Sample newSample = sensor.ReadSample(eachNumber, new ReadSampleParameter { Direction = ReadSampleParameter.ReadSampleDirectionEnum.Left },
														 out int readTargetNumber, out SensorErrorCodeEnum sensorErrorCode);

					onOneSampleReaded?.Invoke(newSample);

					// Cancellation is checked only after the callback, so the sample just read is
					// still delivered before the task stops.
					if (token.IsCancellationRequested) {
						token.ThrowIfCancellationRequested();
					}
				}

			}, token);
		}

		/// <summary>
		/// 対象センサから非同期でサンプルデータを読み込むタスク.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="fromDate">サンプルデータの読み込み開始日時</param>
		/// <param name="toDate">サンプルデータの読み込み終了日時</param>
		/// <param name="readSampleParameter">サンプルデータを読み込む際のオプションパラメータ</param>
		/// <param name="onOneSampleReaded">サンプルデータの読み込み完了時に呼ばれるコールバックメソッド</param>
		/// <param name="source">タスクキャンセル用のCancellationTokenSource</param>
		/// <returns>true：サンプルデータあり false:サンプルデータなし</returns>
		public static Task<bool> ReadSamples(this ISensor sensor, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter,
											 Action<int, Sample, int, int, SensorErrorCodeEnum> onOneSampleReaded, CancellationTokenSource source) {
			CancellationToken token = (source != null) ? source.Token : CancellationToken.None;
			return Task<bool>.Factory.StartNew(() => {
				List<int> targetSampleNumbers = new List<int>();

				int[] sampleNumbersAll = sensor.GetSampleNumbers().ToArray();
				int[] targetNumbers = sensor.GetTargetNumbers(source).ToArray();

				var func = new Func<int, int>(sampleNumberIndex => {
					int sampleNumber = sampleNumbersAll[sampleNumberIndex];
					// BinarySearch relies on this comparison: a positive value means the sample
					// lies after the range, a negative value means before it, and zero means
					// inside it.
					return sensor.CompareSampleNumber(sampleNumber, fromDate, toDate, readSampleParameter);
				});

				// An empty sample array gives maxIndex -1, so the search returns -1 at once and
				// the task result is false.
				int binaryIndex = sensor.BinarySearch(minIndex: 0, maxIndex: sampleNumbersAll.Length - 1, compareFunc: func);
				if (binaryIndex == -1 ) {
					return false;
				}
				token.ThrowIfCancellationRequested();

				targetSampleNumbers.Add(sampleNumbersAll[binaryIndex]);

				// Walks back from the hit while samples still match, adding them in descending
				// index order. For example, if matches lie at indices 3..7 and the search hits 5,
				// the list becomes [5,4,3].
				for (int index = binaryIndex - 1; index > -1; index--) {
					if (func(index) != 0) {
						break;
					}

					targetSampleNumbers.Add(sampleNumbersAll[index]);
					token.ThrowIfCancellationRequested();
				}

				// Reversing restores ascending order before later matches are appended. For
				// example, [5,4,3] becomes [3,4,5], and the next loop then adds 6 and 7.
				targetSampleNumbers.Reverse();

				for (int index = binaryIndex + 1; index < sampleNumbersAll.Length; index++) {
					if (func(index) != 0) {
						break;
					}

					targetSampleNumbers.Add(sampleNumbersAll[index]);
					token.ThrowIfCancellationRequested();
				}

				// This first callback only announces the total: the sample is null and both
				// numbers are -1, so the receiver can prepare progress display before any item
				// arrives.
				onOneSampleReaded?.Invoke(targetSampleNumbers.Count, null, -1, -1, SensorErrorCodeEnum.None);

				foreach (int eachSampleNumber in targetSampleNumbers) {
					try {
						Sample newSample = sensor.ReadSample(eachSampleNumber, readSampleParameter,
															 out int readTargetNumber, out SensorErrorCodeEnum sensorErrorCode);

						// A read target number that is not in the sensor's target list is reported
						// as -1.
						if (!targetNumbers.Contains(readTargetNumber)) {
							readTargetNumber = -1;
						}

						onOneSampleReaded?.Invoke(targetSampleNumbers.Count, newSample, eachSampleNumber, readTargetNumber, sensorErrorCode);

						token.ThrowIfCancellationRequested();

					}
					catch (UnhandledMeasuredDataException ex) {
						// A failed sample is logged and gets no callback, so fewer samples than
						// the announced count may arrive.
						TheLogger.Warning(string.Format("センサの温度上昇要因によるサンプルデータの読み込みに失敗しました. {0} - data = {1}", ex.Message, eachSampleNumber),
										  typeof(SensorAsyncExtension).FullName, nameof(ReadSamples));
					}
				}

				// The result is true once a match was found, even if every read then failed.
				return true;

			}, token);
		}

		/// <summary>
		/// バイナリサーチを行う拡張メソッド.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="minIndex">インデックスの最少値</param>
		/// <param name="maxIndex">インデックスの最大値</param>
		/// <param name="compareFunc">比較対象のメソッド</param>
		/// <returns>検索中のインデックス</returns>
		public static int BinarySearch(this ISensor sensor, int minIndex, int maxIndex, Func<int, int> compareFunc) {
			if (maxIndex < minIndex) {
				return -1;
			}

			// Computing the midpoint as min + (max - min) / 2 avoids overflowing min + max. For
			// example, min 0 and max 6 give 3.
			var middleIndex = minIndex + (maxIndex - minIndex) / 2;
			int value = compareFunc(middleIndex);

			// A positive comparison searches the lower half, a negative one searches the upper
			// half, and zero returns the current index.
			if (value > 0) {
				return BinarySearch(sensor, minIndex: minIndex, maxIndex: (middleIndex - 1), compareFunc);

			} else if (value < 0) {
				return BinarySearch(sensor, minIndex: (middleIndex + 1), maxIndex: maxIndex, compareFunc);
			}

			return middleIndex;
		}

		/// <summary>
		/// センサから非同期でジョブデータを読み込むタスク.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="onOneJobInfoReaded">ジョブデータの読み込み完了時に呼ばれるコールバックメソッド</param>
		/// <param name="source">タスクキャンセル用のCancellationTokenSource</param>
		/// <param name="onRaiseSensorException">センサから例外が発生した時に呼ばれるコールバックメソッド</param>
		/// <returns>エラーが発生しなくタスクのキャンセル操作なしで読み込めた請求 : true、それ以外（キャンセルでの終了、エラーでの終了) : false</returns>
		public static Task<bool> ReadJobInfos(this ISensor sensor, Action<JobInfo> onOneJobInfoReaded, CancellationTokenSource source, Action<WelrevelSensorException> onRaiseSensorException) {
			CancellationToken token = (source != null) ? source.Token : CancellationToken.None;

			return Task<bool>.Factory.StartNew(() => {
				try {
					if (token.IsCancellationRequested) {
						token.ThrowIfCancellationRequested();
					}

					// The count is fetched first, and jobs are then read by index from 0 to count
					// - 1.
					sensor.GetJobInfoCount(out int jobCount);
					for (int index = 0; index < jobCount; index++) {
						sensor.ReadJobInfo(index, out JobInfo jobInfo);
						onOneJobInfoReaded?.Invoke(jobInfo);

						if (token.IsCancellationRequested) {
							token.ThrowIfCancellationRequested();
						}
					}

					return true;

				}
				catch (OperationCanceledException) {
					// Cancellation is caught inside the delegate, so cancelling while the task
					// runs yields false rather than a Canceled task. A token already cancelled
					// before the start still prevents the delegate from running.
					return false;

				}
				catch (ObjectDisposedException) {
					return false;
				}
				catch (WelrevelSensorException ex) {
					// Only sensor exceptions reach the callback. Cancellation and disposal return
					// false silently.
					onRaiseSensorException?.Invoke(ex);
					return false;
				}

			}, token);
		}

		/// <summary>
		/// 非同期でターゲット番号を取得するタスク.
		/// </summary>
		/// <param name="sensor">対象となるセンサのインスタンス</param>
		/// <param name="cancellationTokenSource">タスクキャンセル用のCancellationTokenSource</param>
		/// <returns>ターゲット番号</returns>
		public static Task<int[]> ReadTargetNumbers(this ISensor sensor, CancellationTokenSource cancellationTokenSource) {
			// No token is passed to StartNew, so cancellation is left to GetTargetNumbers, which
			// receives the source.
			return Task<int[]>.Factory.StartNew(() => sensor.GetTargetNumbers(cancellationTokenSource).ToArray());
		}

		/// <summary>
		/// 色データにユーザ設定の照明条件が存在するかを非同期で確認するタスク.
		/// </summary>
		/// <param name="sensor">対象センサのインスタンス</param>
		/// <param name="cancellationTokenSource">タスクキャンセル用のCancellationTokenSource</param>
		/// <returns>true:色データにユーザ設定照明条件が存在する場合、false:色データにユーザ設定照明条件が存在しない場合</returns>
		public static Task<bool> ExistsUserIlluminantInTargetDataColor(this ISensor sensor, CancellationTokenSource cancellationTokenSource) {
			CancellationToken token = (cancellationTokenSource != null) ? cancellationTokenSource.Token : CancellationToken.None;
			return Task<bool>.Factory.StartNew(() => {
				// Without SDK use, no targets are read and the result is false.
				if (!sensor.IsUseSdk()) {
					return false;
				}

				int[] targetNumbers = sensor.GetTargetNumbers(cancellationTokenSource).ToArray();
				foreach (int eachNumber in targetNumbers) {
					// The null-conditional skips the check when no source was given.
					cancellationTokenSource?.Token.ThrowIfCancellationRequested();

					// The first target that has a user illuminant ends the search, and the
					// remaining targets are not checked.
					if (sensor.ExistsUserIlluminantInTargetDataColor(eachNumber)) {
						return true;
					}
				}

				return false;

			}, token);

		}

	}
}
