/*
 * Decides for R/D evaluation whether a sample and a target may be linked and which sample row to
 * compare with a given target row. GetCanEvaluateSampleRow scans sample rows in order and returns
 * the first one whose property matches the target row's property. UV-condition target rows are
 * matched by UV group plus a geometry check instead. Property lookup looks at spectra first and
 * colours second.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// R/D評価戦略。
    /// </summary>
    public class RDEvaluationStrategy : IEvaluationStrategy
    {
        public RDEvaluationStrategy()
        {
        }

        /// <summary>
        /// 評価戦略が、サンプルターゲットの紐付きを出力に記録することを許可するかを判定
        /// R/Dだから、ターゲットが基盤(Substrate)でない場合に許可。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool IsEnableToRelate(Sample s, Target t)
        {
            if (t == null)
            {
                // A missing target can never be linked.
                return false;
            }

            // targetがSubstrateではない状況
            if (t.Data.Traits.Type == GroupTraitType.None)
            {
                // A target whose trait type is None accepts any sample; the sample's type is not
                // looked at.
                return true;
            }

            // サンプルがSubstrateではない状況
            if (s.Data.Traits.Type == GroupTraitType.None)
            {
                // This is reached only when the target's type is not None; a sample of type None
                // is still accepted.
                return true;
            }

            // サンプルとターゲットの、GroupTraitTypeが同一の状況。
            if (IsSameTraits(t, s))
            {
                // Neither side is None, so linking requires matching types, with all multi-angle
                // variants treated as one family.
                return true;
            }
            // For example, a Multi6AngleL target with a sample of another type that is not None
            // and not multi-angle is rejected.
            return false;

        }

        public bool CanDiffEvaluate(Sample s, Target t, int sRow, int tRow)
        {
            // Only the target side is checked here: a null target or a target row of -1 rejects,
            // and s and sRow are not consulted.
            if (t == null || tRow == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定したターゲットの行とプロパティ評価可能なサンプルの行を取得
        /// 指定したプロパティを持った測定データがなければ-1を返す。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <param name="tRow"></param>
        /// <returns></returns>
        public int GetCanEvaluateSampleRow(Sample s, Target t, int tRow)
        {
            if (t == null || t.Data.Traits == null)
            {
                // Only the target is validated; a null sample or sample data is not checked before
                // the loop uses it.
                throw new ArgumentException("invalid target");
            }
            // Rows are tried from 0 upward and the first match wins. If rows 2 and 3 both match, 2
            // is returned.
            for (int i = 0; i < s.Data.Traits.Count; i++)
            {
                if (this.HasEvaluatableProperty(s, t, i, tRow))
                {
                    return i;
                }
            }
            // -1 means no sample row holds a matching property.
            return -1;
        }

        /// <summary>
        /// 評価出来る状態かを判定(ColorMuse※WelrevelDX検証リスト № 35)
        /// （プロパティが異なっても紐付け可。プロパティに対する条件はHandler側で実施）
        /// サンプルの行の異なるGroupTraitプロパティを返す
        /// 指定したプロパティを持った測定データがなければfalseを返す。
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <param name="srow"></param>
        /// <param name="trow"></param>
        /// <returns></returns>
        private bool HasEvaluatableProperty(Sample s, Target t, int srow, int trow)
        {
            IProperty traits = t.Data.Traits[trow].Property;

            // UV-condition rows are matched by group and geometry rather than by equal properties.
            if (traits.ID == PropertyCode.UVCondition)
            {
                return HasEvaluatablePropertyForUvTarget(s, t, srow, trow);
            }

            // GetProperty returns null when the sample row lacks the property; since traits has
            // already been dereferenced above, that null never equals it.
            return traits == this.GetProperty(s.Data, srow, traits.ID);
        }

        private IProperty GetProperty(MeasuredData data, int row, PropertyCode code)
        {
            // Spectra take priority. Colours are consulted only when there are no spectra or the
            // spectrum row lacks the code. Count > 0 rules out an empty list, but row must still
            // be within range.
            if (data.Spectrums.Count > 0 && data.Spectrums[row].HasProperty(code))
            {
                return data.Spectrums[row].Properties[code];
            }

            if (data.Colors.Count > 0 && data.Colors[row].HasProperty(code))
            {
                // Only the first entry of the colour row supplies the property.
                return data.Colors[row][0].Properties[code];
            }
            // Null means neither spectra nor colours carry the code for this row.
            return null;
        }

        private bool IsSameTraits(Target t, Sample s)
        {
            GroupTraitType tt = t.Data.Traits.Type;
            GroupTraitType st = s.Data.Traits.Type;
            if (tt == st)
            {
                // Identical trait types always count as the same.
                return true;
            }

            // For example, Multi6AngleL against Multi6AngleLR counts as the same, because both
            // belong to the multi-angle family.
            if (IsMulti6Angle(tt) && IsMulti6Angle(st))
            {
                return true;
            }
            return false;
        }

        private bool HasEvaluatablePropertyForUvTarget(Sample s, Target t, int srow, int trow)
        {
            IProperty targetUvCondition = t.Data.Traits[trow].Property;
            // The sample's condition is looked up by the target's property ID, so both sides
            // compare the same kind of property.
            IProperty sampleUvCondition = GetProperty(s.Data, srow, targetUvCondition.ID);

            if (UvCondition.IsSameGroup(targetUvCondition, sampleUvCondition))
            {
                // The "as" cast yields null when the property is missing or is not a Geometry, and
                // a null geometry accepts the row below.
                Geometry sampleGeometry =
                    GetProperty(s.Data, srow, PropertyCode.Geometry) as Geometry;
                Geometry targetGeometry =
                    GetProperty(t.Data, trow, PropertyCode.Geometry) as Geometry;

                // Once the UV groups match, a missing geometry on either side accepts the row;
                // otherwise both geometries must report IsDie8.
                return sampleGeometry == null || targetGeometry == null ||
                   (sampleGeometry.IsDie8() && targetGeometry.IsDie8());
            }
            return false;
        }

        private bool IsEvaluatableGeometry(Sample sample, int row, IProperty targetGeometry)
        {
            // Both sides are cast to Geometry and then dereferenced directly, so a missing sample
            // geometry throws here.
            Geometry sampleGeometry = GetProperty(sample.Data, row, targetGeometry.ID) as Geometry;
            Geometry geometry = targetGeometry as Geometry;

            // When neither geometry is directional, any pair is accepted; only directional
            // geometries must be equal.
            if ((sampleGeometry.IsDirection() || geometry.IsDirection()) == false)
            {
                return true;
            }

            return sampleGeometry == geometry;
        }

        /// <summary>
        /// MURESARA 多角度タイプ判定
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool IsMulti6Angle(GroupTraitType type)
        {
            // The multi-angle family consists of exactly the three members listed here.
            return type == GroupTraitType.Multi6AngleL ||
                    type == GroupTraitType.Multi6AngleDP ||
                    type == GroupTraitType.Multi6AngleLR;
        }
    }
}
