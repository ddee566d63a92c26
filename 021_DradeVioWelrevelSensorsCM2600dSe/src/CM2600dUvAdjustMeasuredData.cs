/*
 * Turns the blocks received in a UV-adjust measurement into typed reflectance data.
 * BuildUvAdjustMeasuredData looks up each block in a fixed table by its specular component, its UV
 * condition and its position in the list. The table gives the data type: SCI or SCE, and full or
 * cut. Blocks whose type comes out as Non are dropped. The rest keep their spectrum count and
 * reflectance array as received.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2600dUvAdjustMeasuredData
    {
        /// <summary>
        /// Non is 0, the enum's default, so a failed table lookup leaves a block typed as Non.
        /// </summary>
        public enum CM2600dUvAdjustMeasuredDataTypeEnum : int
        {
            Non = 0,
            SCI_Full = 1,
            SCI_Cut = 2,
            SCE_Full = 3,
            SCE_Cut = 4,
        }

        private CM2600dUvAdjustMeasuredDataTypeEnum _dataType;
        private int _spectrumDataCount;
        private double[] _reflectanceValueArray;

        /// <summary>
        /// Every key uses UV condition Cut. SCI has positions 0 and 1; SCE and SCI_SCE have
        /// positions 0 to 3. Example: for an SCE run, blocks 0, 1, 2 and 3 become SCI_Full,
        /// SCE_Full, SCI_Cut and SCE_Cut, so the order of the received list decides each type.
        /// </summary>
        private static readonly Dictionary<(CM2600dSpecularComponentEnum specularComponent,
                                            CM2600dUvConditionEnum uvCondition,
                                            int index),
                                           CM2600dUvAdjustMeasuredDataTypeEnum> _uvAdjustMeasurementConditionToVisibleMeasuredDataDictionary =
            new Dictionary<(CM2600dSpecularComponentEnum specularComponent, CM2600dUvConditionEnum uvCondition, int index), CM2600dUvAdjustMeasuredDataTypeEnum>()
        {
            {(CM2600dSpecularComponentEnum.SCI,     CM2600dUvConditionEnum.Cut, 0),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Full},

            {(CM2600dSpecularComponentEnum.SCI,     CM2600dUvConditionEnum.Cut, 1),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Cut},

            {(CM2600dSpecularComponentEnum.SCE,     CM2600dUvConditionEnum.Cut, 0),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Full},

            {(CM2600dSpecularComponentEnum.SCE,     CM2600dUvConditionEnum.Cut, 1),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCE_Full},

            {(CM2600dSpecularComponentEnum.SCE,     CM2600dUvConditionEnum.Cut, 2),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Cut},

            {(CM2600dSpecularComponentEnum.SCE,     CM2600dUvConditionEnum.Cut, 3),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCE_Cut},

            {(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut, 0),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Full},

            {(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut, 1),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCE_Full},

            {(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut, 2),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCI_Cut},

            {(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut, 3),
             CM2600dUvAdjustMeasuredDataTypeEnum.SCE_Cut},
        };


        /// <summary>
        /// Stores the given array by reference, without copying it.
        /// </summary>
        public CM2600dUvAdjustMeasuredData(CM2600dUvAdjustMeasuredDataTypeEnum dataType,
                                           int spectrumDataCount,
                                           double[] reflectanceValueArray)
        {
            _dataType = dataType;
            _spectrumDataCount = spectrumDataCount;
            _reflectanceValueArray = reflectanceValueArray;
        }

        public CM2600dUvAdjustMeasuredDataTypeEnum DataType => _dataType;
        public int SpectrumDataCount => _spectrumDataCount;
        public double[] ReflectanceValueArray => _reflectanceValueArray;

        internal static List<CM2600dUvAdjustMeasuredData> BuildUvAdjustMeasuredData(List<CM2600dMeasurementReceiveData> measurementReceiveDataList)
        {
            var dataList = new List<CM2600dUvAdjustMeasuredData>();
            // The loop index i is part of the lookup key, so the same block at a different
            // position can map to a different type or to none.
            for (var i = 0; i < measurementReceiveDataList.Count; i++)
            {
                var targetValue = measurementReceiveDataList[i];
                if (!_uvAdjustMeasurementConditionToVisibleMeasuredDataDictionary.TryGetValue((targetValue.SpecularComponent,
                                                                                               targetValue.UvCondition,
                                                                                               i),
                                                                                              out var dataType))
                {
                    // Raised when the component, condition and position have no entry in the
                    // table.
                    WelrevelAssert.Assert2(false, "CM2600dSensor.cs", "", "", 65);
                }

                // A failed TryGetValue sets dataType to its default Non, so a block without an
                // entry is never added to the result.
                if (dataType != CM2600dUvAdjustMeasuredDataTypeEnum.Non)
                {
                    dataList.Add(new CM2600dUvAdjustMeasuredData(dataType,
                                                                 targetValue.SpectrumDataCount,
                                                                 targetValue.ReflectanceValueArray));
                }
            }

            return dataList;
        }
    }
}
