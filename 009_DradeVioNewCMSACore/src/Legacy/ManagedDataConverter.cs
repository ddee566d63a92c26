/*
 * Rebuilds a ManagedDocument as a Document. Each group becomes a GroupItem whose
 * SkinDataCollection holds one RealSkinData per measurement, in source order. Each measurement's
 * reflectance is wrapped by a LegacyMeasuredDataBuilder together with its specular component and
 * time, and the two private helpers map its integer area and specular codes to enums. The groups
 * go into a GroupCollection that shares a fixed D50, 10-degree observation condition with the new
 * Document. The other settings come from the caller or start as fresh defaults.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.Requests;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core.Legacy
{
    public class ManagedDataConverter
    {
        /// <summary>
        /// マネージドドキュメントを新規ドキュメントに変換する
        /// </summary>
        public static Document Convert(ManagedDocument doc,
                                       SkinListItemCollection skinListItemCollection,
                                       InstrumentMeasurementParameters measurementParameter,
                                       CurrentDocumentDirectory directory,
                                       GraphSettingParameters graphSetting,
                                       IWaiterFactory waiter)
        {
            var groups = new List<GroupItem>();

            foreach (var group in doc.Groups)
            {
                var realSkinData = new SkinDataCollection();

                // 各計測データをオブジェクトに変換する
                foreach (var measured in group.MeasuredData)
                {
                    // A fresh builder is made for each measurement, so no spectrum or property
                    // carries over from the previous one. The spectrum and its properties must be
                    // added before Build is called below.
                    var builder = new LegacyMeasuredDataBuilder(measured.Instrument, measured.BodyNumber);
                    var spectrumBuilder = builder.NewSpectrum(measured.Reflectance);
                    spectrumBuilder.Property(ConvertSpecularComponent(measured.SpecularComponent));
                    spectrumBuilder.Property(new MeasuredDate(measured.Time));
                    // Every converted measurement gets no group trait and the measured-data type,
                    // whatever its source.
                    var spectrumData = new RealSkinData(builder.Build(),
                                                        ConvertMeasurementArea(measured.MeasureArea),
                                                        GroupTrait.NoTrait,
                                                        new MeasuredDataName(measured.Name),
                                                        new MeasuredDataComment(measured.Comment),
                                                        measured.Instrument,
                                                        SkinDataTypeEnum.MeasuredSkinData);

                    realSkinData.AddMeasuredSkinData(spectrumData);

                }

                var groupData = new GroupItem(group.Name, realSkinData);

                groups.Add(groupData);
            }

            // The illuminant and observer are fixed here, not read from the source document. This
            // one item is passed to both the GroupCollection and the Document.
            var obsCon = new ObservationConditionItem
            {
                Illuminant = IlluminantEnum.D50,
                Observer = ObserverEnum.Deg10
            };
            var groupCollection = new GroupCollection(groups, groups.Count, new AutoGroupChangingParameters(), obsCon, waiter);

            // The document starts with no stored column widths.
            ColumnsWidthDictionary dict = new ColumnsWidthDictionary(new Dictionary<int, double>());

            return new Document(obsCon,
                                measurementParameter,
                                skinListItemCollection,
                                groupCollection,
                                directory,
                                graphSetting,
                                new MeasuredDataSetting(),
                                new AutoSaveSettingCondition(false),
                                dict);
        }

        /// <summary>
        /// Code 0 maps to MAV; every other value, including negative ones, maps to SAV.
        /// </summary>
        private static SkinMeasurementAreaEnum ConvertMeasurementArea(int measArea)
        {
            return measArea == 0 ? SkinMeasurementAreaEnum.MAV : SkinMeasurementAreaEnum.SAV;
        }

        /// <summary>
        /// Code 0 maps to SCI; every other value maps to SCE.
        /// </summary>
        private static SpecularComponent ConvertSpecularComponent(int specularComponent)
        {
            return specularComponent == 0 ? SpecularComponent.SCI : SpecularComponent.SCE;
        }
    }
}
