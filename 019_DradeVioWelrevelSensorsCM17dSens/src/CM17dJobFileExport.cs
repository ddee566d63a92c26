using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure.Resources;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Export processing class of job file specialized for CM-17d.
    /// CM-17d専用のジョブファイルの出力処理クラス。
    /// </summary>
    public class CM17dJobFileExport : AbstractJobFileExport
    {
        /// <summary>constructor</summary>
        public CM17dJobFileExport()
        {
        }

        /// <summary>
        /// Set measurement conditions for job file.
        /// ジョブファイルの測定条件を設定。
        /// </summary>
        /// <param name="measurementCondition">Condition to be set (このステップの条件)</param>
        /// <param name="fileStepInfo">Job file step information (ジョブファイルのステップ情報)</param>
        protected override void SetOperationInfo(in IMeasurementCondition measurementCondition, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            //Cast the measurement conditions to derived class for CM17d ( CM-17d側の派生クラスにキャストする )
            var cond = measurementCondition as CM17dMeasurementCondition;
            // Every override in this class needs a CM17d condition. A condition from any other
            // sensor is rejected instead of being written with mismatched file codes.
            if (cond == null)
            {
                throw new InvalidOperationException(Resources.MEASUREMENT_CONDITION_EXPORT_FORMAT);
            }
            // The file fields are bytes, so each converted code is narrowed to byte and must fit
            // in that range.
            fileStepInfo.measurementMode = (byte)JobFileFormat.ConvertSensorToFileMeasurementMode(cond.MeasurementMode);
            fileStepInfo.specularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponent(cond.SpecularComponent);
            fileStepInfo.measurementArea = (byte)JobFileFormat.ConvertSensorToFileMeasurementArea(cond.MeasurementArea);
        }

        /// <summary>
        /// Set user-specific display conditions for job files.
        /// ジョブファイルのユーザー固有の表示条件を設定。
        /// </summary>
        /// <param name="stepResult">Display information about target step (対象ステップの表示情報)</param>
        /// <param name="fileStepInfo">Target step information (対象ステップに保存するジョブファイルのステップ情報)</param>
        protected override void SetResultInfo(in JobStepResult stepResult, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            var cond = stepResult.MeasurementCondition as CM17dMeasurementCondition;
            // This step's specular component is written again from the result's own condition, not
            // from the condition passed to SetOperationInfo.
            if (cond == null)
            {
                throw new InvalidOperationException(Resources.MEASUREMENT_CONDITION_EXPORT_FORMAT);
            }

            //SCI/SCE
            fileStepInfo.specularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponent(cond.SpecularComponent);
            
            //Export custom index
            var customIdx = 0;
            // Slots are filled in the order of CustomItemList, starting at index zero. The list
            // must not hold more items than the customs array has slots. An empty list leaves
            // customs unchanged.
            foreach (var id in stepResult.CustomItemList)
            {
                // An unsupported id stops the whole export with an exception. Slots written before
                // it stay filled in fileStepInfo.
                if (CM17dJobFileImport.ConvertCustomIds.Any(x => x.customIndexEnum == id))
                {
                    // The Any check above ensures a match, so FirstOrDefault returns a real
                    // mapping entry here and not a default one.
                    fileStepInfo.customs[customIdx] = (short)CM17dJobFileImport.ConvertCustomIds.Where(x => x.customIndexEnum == id).FirstOrDefault().fileCustom;
                }
                else
                {
                    // The empty second argument gives the exception no extra detail about which id
                    // failed.
                    throw new WelrevelApplicationException(Resources.JOBFILE_EXPORT_NO_SUPPORT_VALUE_TAG, "");
                }
                customIdx++;
            }
        }

        /// <summary>
        /// Sets measurement conditions unique to the measurement target in the job file.
        /// ジョブファイルの測定対象特有の測定条件を設定。
        /// </summary>
        /// <param name="target">Target information to be set in job file (ジョブファイルに設定する測定対象情報)</param>
        /// <param name="fileTargetProperty">Measurement object information of job file to be output (出力対象のジョブファイルの測定対象情報)</param>
        protected override void SetTargetMeasurementInfo(in Target target, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty)
        {
            //Cast the measurement conditions to derived class for CM17d ( CM-17d側の派生クラスにキャストする )
            var cond = target.SampleMeasurementCondition.MeasurementCondition as CM17dMeasurementCondition;
            if (cond == null)
            {
                throw new InvalidOperationException(Resources.MEASUREMENT_CONDITION_EXPORT_FORMAT);
            }
            // The target property uses the separate Target converters, which produce their own
            // file codes apart from the step codes.
            fileTargetProperty.targetMeasurementMode = (byte)JobFileFormat.ConvertSensorToFileMeasurementModeTarget(cond.MeasurementMode);
            fileTargetProperty.targetSpecularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponentTarget(cond.SpecularComponent);
            fileTargetProperty.targetMeasurementArea = (byte)JobFileFormat.ConvertSensorToFileMeasurementAreaTarget(cond.MeasurementArea);
        }

        /// <summary>
        /// Set data group traits to job file.
        /// ジョブファイルにデータグループ特性を設定。
        /// </summary>
        /// <param name="target">Measurement target (測定対象)</param>
        /// <returns>Returns a list of data group features. (データグループ特性のリストを返す。)</returns>
        protected override List<GroupTrait> CreateGroupTraits(in Target target)
        {
            //Cast the measurement conditions to derived class for CM17d ( CM-17d側の派生クラスにキャストする )
            var cond = target.SampleMeasurementCondition.MeasurementCondition as CM17dMeasurementCondition;
            if (cond == null)
            {
                throw new InvalidOperationException(Resources.MEASUREMENT_CONDITION_EXPORT_FORMAT);
            }

            // Sci is always added before Sce. SCI_SCE gives [Sci, Sce], SCI gives [Sci, NoTrait],
            // SCE gives [Sce, NoTrait], and any other value gives [NoTrait, NoTrait].
            var groupTraits = new List<GroupTrait>();
            //SCI_SCE,SCIの設定
            if (cond.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE || cond.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI)
            {
                groupTraits.Add(GroupTrait.Sci);
            }
            //SCI_SCE,SCEの設定
            if (cond.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE || cond.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
            {
                groupTraits.Add(GroupTrait.Sce);
            }

            //Fill in any undefined areas
            //未定義のエリアを埋める
            if (groupTraits.Count < 2)
            {
                // The list is padded with NoTrait so that exactly two traits are always returned.
                do
                {
                    groupTraits.Add(GroupTrait.NoTrait);
                } while (groupTraits.Count < 2);
            }
            // Callers can rely on two entries, with real traits first and padding last.
            return groupTraits;
        }
    }
}
