/*
 * Fills job file step and target records from CM-16d measurement conditions, as the
 * device-specific part of AbstractJobFileExport. Each override first casts the passed condition to
 * CM16dMeasurementCondition and throws InvalidOperationException when the cast yields null. It
 * then turns measurement mode, specular component and area into byte codes through the
 * JobFileFormat converters. Step results also write their custom item ids, translated through the
 * CM16dJobFileImport.ConvertCustomIds table so export and import share one mapping. Group traits
 * come from the specular component and are padded to two entries.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// CM-16d用のジョブファイル出力クラスです
    /// </summary>
    public class CM16dJobFileExport : AbstractJobFileExport
    {
        protected override void SetOperationInfo(in IMeasurementCondition measurementCondition, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            var mc = measurementCondition as CM16dMeasurementCondition;
            // The as cast gives null both for a missing condition and for a condition of another
            // sensor type, so either case ends here.
            if (mc == null)
            {
                throw new InvalidOperationException("CM-17dJobFileExport#SetOperationInfo: MeasurementCondition is null.");
            }
            // Converted enum values are narrowed to byte to fit the record fields.
            fileStepInfo.measurementMode = (byte)JobFileFormat.ConvertSensorToFileMeasurementMode(mc.MeasurementMode);
            fileStepInfo.specularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponent(
                                                                 mc.SpecularComponent);
            fileStepInfo.measurementArea = (byte)JobFileFormat.ConvertSensorToFileMeasurementArea(
                                                                 mc.MeasurementArea);
            return;
        }

        protected override void SetResultInfo(in JobStepResult stepResult, ref JobFileFormat.FILE_JOBINFO_STEP fileStepInfo)
        {
            var mc = stepResult.MeasurementCondition as CM16dMeasurementCondition;
            if (mc == null)
            {
                throw new InvalidOperationException("CM-17dJobFileExport#SetOperationInfo: MeasurementCondition is null.");
            }

            // SpecularComponentをステップリザルトに入れているので確認で値を取得
            fileStepInfo.specularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponent(
                                                                 mc.SpecularComponent);

            // カスタムアイテムリストがAPIから渡されるのでカスタムを書き込む。
            int i = 0;
            // Custom ids are written in list order, the i-th item into slot i; an id missing from
            // ConvertCustomIds throws TOUCH_0006 at once, leaving the slots already written in
            // place.
            foreach (var id in stepResult.CustomItemList)
            {
                if (CM16dJobFileImport.ConvertCustomIds.Any(x => x.customIndexEnum == id))
                {
                    // Any has already confirmed a match, so FirstOrDefault returns a real entry;
                    // if the table held the same id twice, the first entry's file code is used.
                    fileStepInfo.customs[i] = (short)CM16dJobFileImport.ConvertCustomIds
                                                                     .Where(x => x.customIndexEnum == id)
                                                                     .FirstOrDefault()
                                                                     .fileCustom;
                }
                else
                {
                    throw new WelrevelApplicationException(Resources.TOUCH_0006, "");
                }

                i++;
            }
        }

        protected override void SetTargetMeasurementInfo(in Target target, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY fileTargetProperty)
        {
            var mc = target.SampleMeasurementCondition.MeasurementCondition as CM16dMeasurementCondition;
            if (mc == null)
            {
                throw new InvalidOperationException("CM-17dJobFileExport#SetOperationInfo: MeasurementCondition is null.");
            }

            // Targets use the Target variants of the converters, separate from the step converters
            // used above.
            fileTargetProperty.targetMeasurementMode = (byte)JobFileFormat.ConvertSensorToFileMeasurementModeTarget(mc.MeasurementMode);
            fileTargetProperty.targetSpecularComponent = (byte)JobFileFormat.ConvertSensorToFileSpecularComponentTarget(
                                                                 mc.SpecularComponent);
            fileTargetProperty.targetMeasurementArea = (byte)JobFileFormat.ConvertSensorToFileMeasurementAreaTarget(
                                                                 mc.MeasurementArea);
        }

        /// <summary>
        /// Result by specular component: SCI gives [Sci, NoTrait], SCE gives [Sce, NoTrait],
        /// SCI_SCE gives [Sci, Sce], any other value gives [NoTrait, NoTrait].
        /// </summary>
        protected override List<GroupTrait> CreateGroupTraits(in Target target)
        {
            var mc = target.SampleMeasurementCondition.MeasurementCondition as CM16dMeasurementCondition;
            if (mc == null)
            {
                throw new InvalidOperationException("CM-17dJobFileExport#SetOperationInfo: MeasurementCondition is null.");
            }

            var list = new List<GroupTrait>();

            // Consts.CM17dSpecularComponentEnum からジョブファイルへの変換
            if (mc.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI ||
                mc.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
            {
                // SCI 相当を指定
                list.Add(GroupTrait.Sci);
            }

            if (mc.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE ||
                mc.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
            {
                // SCE 相当を指定
                list.Add(GroupTrait.Sce);
            }

            // At most two traits are added above, so padding with NoTrait makes the list exactly
            // two long in every case.
            if (list.Count < 2)
            {
                do
                {
                    list.Add(GroupTrait.NoTrait);
                }
                while (list.Count < 2);
            }

            return list;
        }
    }
}
