/*
 * Orders observation-condition properties by observer, then by illuminant, and when both use the
 * USER illuminant decides whether their user-illuminant data describes the same light. The
 * user-illuminant check matches by GUID when both sides come from the database or a document, as
 * IsDBorDocument decides, and otherwise by name and spectrum through
 * ExistsUserIlluminantDataOnSensor.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    class ObservationConditionComparer : IComparer<IProperty>
    {
        public int Compare(IProperty x, IProperty y)
        {
            return Compare(x as ObservationConditionItem, y as ObservationConditionItem);
        }

        public int Compare(ObservationConditionItem x, ObservationConditionItem y)
        {
            // The result is the difference of the enum values, so a negative result means x's
            // observer has the smaller value.
            int i = (int)x.Observer - (int)y.Observer;
            if (i != 0)
                return i;
            int j = (int)x.Illuminant - (int)y.Illuminant;
            // With j equal to 0 and y using USER, both sides use USER; every other case returns
            // the illuminant difference, which is 0 for equal non-user illuminants.
            if ((j != 0) || y.Illuminant != IlluminantEnum.USER)
                return j;
            if ((x.UserIlluminant != null) && (y.UserIlluminant != null))
            {
                if (IsDBorDocument(x.UserIlluminant) && IsDBorDocument(y.UserIlluminant))
                { // <- If the measured user illuminant has been registered in the db
                    if (string.Equals(x.UserIlluminant.GUID, y.UserIlluminant.GUID))
                        return 0;
                }
                else
                { // <- When using pre-registered user illuminant
                    if (ExistsUserIlluminantDataOnSensor(x.UserIlluminant, y.UserIlluminant))
                        return 0;
                }

                // User illuminants that do not match give 1 whichever argument comes first.
                return 1;
            }

            // Here j is 0, so a USER pair where either side has no user-illuminant data counts as
            // equal.
            return j;
        }

        public bool ExistsUserIlluminantDataOnSensor(UserIlluminantDocumentData sensor
            , UserIlluminantDocumentData document)
        {
            bool hasSameObserverData(List<UserIlluminantData> a, List<UserIlluminantData> b)
            {
                // Only wavelengths 0 to 999 are checked; at each one both lists must either lack
                // an entry or have one, and the first entries must have equal Spectrum values.
                for (int w = 0; w < 1000; w++)
                {
                    var aList = a.Where(x => x.Wavelength == w);
                    var bList = b.Where(x => x.Wavelength == w);

                    if (aList.Any() != bList.Any())
                        return false;

                    if (aList.Any() && bList.Any())
                    {
                        var dataA = aList.First();
                        var dataB = bList.First();

                        if (dataA.Spectrum != dataB.Spectrum)
                            return false;
                    }
                }

                return true;
            }

            // An empty sensor name means only the spectra are compared; otherwise the names must
            // also be equal.
            if (string.IsNullOrEmpty(sensor.Name)
                ? hasSameObserverData(sensor.DataList, document.DataList)
                : (sensor.Name == document.Name && hasSameObserverData(sensor.DataList, document.DataList)))
            {
                return true;
            }

            return false;
        }

        private bool IsDBorDocument(UserIlluminantDocumentData data)
        {
            // NOTE 分光光度計に保存されているUserIlluminantの構造が、ドキュメントと異なっている
            // ドキュメントには「ユーザー照明のデータによる測定条件」と
            // 「ユーザー照明のデータによる基準値・許容差等、その他の測定データ」が保存されているが、分光光度計には
            // 「ユーザー照明のデータによる測定条件」が「GUID=空」「IsDBdata=true」の状態で保存されている。
            // なので「IsDBdata==true」を光度計のユーザー照明のデータと
            // 「IsDBdata==false && GUIDに値が設定されていればドキュメントのデータ」と判断するようにしている。
            var isDB = data.IsDBdata;
            // Document data is recognised by a non-empty GUID while IsDBdata is false; sensor data
            // is recognised by IsDBdata alone.
            var isDoc = !data.IsDBdata && !string.IsNullOrEmpty(data.GUID);

            return isDB || isDoc;
        }
    }
}
